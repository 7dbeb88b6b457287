/*
 * Carries module station rows together with the module choices offered beside them.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.ViewModels
{
    public class ModuleStationViewModel
    {
        public List<ItemCollection>? listModule { get; set; }
        public List<ModuleStation>? listItem { get; set; }
    }
}
