/*
 * Applies synced store taxes. UpdateItemsTaxOnSync is separate from UpdateOnSync and takes one tax
 * record, so item-level tax data has its own step.
 */
using ZALVALIN.Domain.Common.Entities.Desktop;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ITaxService
    {
        Task<StoreTax> GetBySyncId(string syncId);
        Task<int> GetIdOnSync(string TaxSyncId, List<StoreTax> listNew);
        Task<List<StoreTax>> AddOnSync(List<StoreTax> listRecord);
        Task UpdateItemsTaxOnSync(StoreTax record);
        Task UpdateOnSync(StoreTax record);
    }
}
