/*
 * Declares only Pizza, with value 4; no other values are named.
 */
namespace ZALVALIN.Domain.Desktop.Enums
{
    public enum MenuItemType
    {
        Pizza = 4
    }
}
