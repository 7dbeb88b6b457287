/*
 * Pairs the item creation option lists with one item's current details.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ItemEditViewModel
    {
        public ItemCreateViewModel? itemMasterDetails { get; set; }
        public ItemInsertViewModel? itemDetails { get; set; }
    }
}
