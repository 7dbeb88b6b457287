/*
 * Entry for a selectable list, with a numeric id, an encrypted id string, a name, a sub text and a
 * selected flag.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class ItemCollection
    {
        public int id { get; set; }
        public string encryptedId { get; set; }
        public string name { get; set; }
        public string subText { get; set; }
        public bool isSelected { get; set; }
       
    }
}
