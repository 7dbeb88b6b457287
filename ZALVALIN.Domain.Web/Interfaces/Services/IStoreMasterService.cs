using ZALVALIN.Domain.Common.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services
{
    /// <summary>
    /// These lookups take no store id, so they are not scoped to a store.
    /// </summary>
    public interface IStoreMasterService
    {
        /// <summary>
        /// To Get the Item Measurement Types
        /// </summary>
        Task<List<ItemCollection>> GetItemMeasurementTypes();

        /// <summary>
        /// To Get the Item Scale Types
        /// </summary>
        Task<List<ItemCollection>> GetItemMeasurementTypeScale();

        /// <summary>
        /// To Get the Item Size Types
        /// </summary>
        Task<List<ItemCollection>> GetItemMeasurementTypeSize();

        /// <summary>
        /// To Get the Item Weight Types
        /// </summary>
        Task<List<ItemCollection>> GetItemMeasurementTypeWeight();

        Task<List<ItemCollection>> GetDesignations();

        Task<List<ItemCollection>> GetRateTypes();

        Task<List<ItemCollection>> GetPrinterModelCollection();

        Task<List<ItemCollection>> GetPrinterTypeCollection();

        /// <summary>
        /// The three Add methods take only the acting user id and return a bool. No data is passed,
        /// so what they add is decided by the implementation.
        /// </summary>
        Task<bool> AddPrinterModel(int userId);

        Task<bool> AddPrinterFeatures(int userId);

        Task<bool> AddPrinterModelFeatures(int userId);
    }
}
