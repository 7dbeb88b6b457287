/*
 * Printer setting with a name, network address, default flag and a plain integer type id.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class Printer : EntitySyncBaseClient
    {
        public string? name { get; set; }
        public bool? isDefault { get; set; }
        public string? iPAddress { get; set; }
        public int typeId { get; set; }
    }
}
