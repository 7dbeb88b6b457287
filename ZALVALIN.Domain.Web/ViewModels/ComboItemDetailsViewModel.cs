/*
 * Pairs a combo's own item record with the list of item lines it contains.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ComboItemDetailsViewModel
    {
        public ItemModel? item { get; set; }
        public List<ComboItem>? listItems { get; set; }
    }
}
