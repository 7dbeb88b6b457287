/*
 * Pairs a combo's item record with the list of combo item lines sent with it.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ComboItemInsertModel
    {
        public ItemModel? item { get; set; }
        public List<ComboItem>? listComboItems { get; set; }
    }
}
