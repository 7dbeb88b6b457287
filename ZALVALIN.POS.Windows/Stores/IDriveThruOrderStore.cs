/*
 * Marks drive-thru stores as order stores without adding any members.
 */
namespace ZALVALIN.POS.Windows.Stores
{
    public interface IDriveThruOrderStore : IOrderStore
    {
    }
}
