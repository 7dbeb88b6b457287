/*
 * Current-form values, each given an explicit number so the values stay fixed if the members are
 * reordered.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public enum enumCurrentForm
    {
        Edit = 2,
        Order = 5
    }
}
