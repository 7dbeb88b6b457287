/*
 * Declares lookups of cloud master data: industry, category, cuisine, style and access level lists
 * as ItemCollection, plus the default item groups as entities.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    public interface ICloudMasterService
    {
        Task<List<ItemCollection>> GetIndrustry();
        Task<List<ItemCollection>> GetCategory();
        Task<List<ItemCollection>> GetCuisine();
        Task<List<ItemCollection>> GetStyle();
        Task<List<DefaultItemGroup>> GetDefaultItemGroups();
        Task<List<ItemCollection>> GetAccessLevels();
    }
}
