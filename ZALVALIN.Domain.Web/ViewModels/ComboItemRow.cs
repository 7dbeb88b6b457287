/*
 * Tags one ItemInsertViewModel with a numeric row id so that rows can be told apart.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ComboItemRow
    {
        public Int32 rowId { get; set; }
        public ItemInsertViewModel? itemCombo { get; set; }
    }
}
