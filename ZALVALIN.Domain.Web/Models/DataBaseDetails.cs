/*
 * Pairs a store id with the name of its database.
 */
namespace ZALVALIN.Domain.Web.Models
{
    public class DataBaseDetails
    {
        public int storeId { get; set; }
        public string DataBaseName { get; set; }
    }
}
