/*
 * Adds nothing to BaseOrder; the type alone marks a drive-thru order.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class DriveThruOrder : BaseOrder
    {
    }
}
