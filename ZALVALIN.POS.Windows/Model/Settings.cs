/*
 * Declares a Settings class that has no members or behavior.
 */
namespace ZALVALIN.POS.Windows.Model
{
    public class Settings
    {
    }
}
