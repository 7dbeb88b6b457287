/*
 * Pairs one pizza size with the display order positions it may take.
 */
namespace ZALVALIN.Domain.Web.ViewModels
{
    public class PizzaSizeEditViewModel
    {
        public PizzaSize? item { get; set; }
        public List<Int32>? listDisplayOrder { get; set; }
    }
}
