/*
 * Short store profile with a name, a logo value and about text.
 */
namespace ZALVALIN.Domain.Common.ViewModels
{
    public class StoreAdditionalInfoViewModel
    {
        public string name { get; set; }
       
        public string logo { get; set; }

        public string about { get; set; }
    }
}
