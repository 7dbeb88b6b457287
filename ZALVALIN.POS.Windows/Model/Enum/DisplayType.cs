/*
 * Names three display layouts: App, Grid and List.
 */
namespace ZALVALIN.POS.Windows.Model.Enum
{
    public enum DisplayType
    {
        App,
        Grid,
        List
    }
}
