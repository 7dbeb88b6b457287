/*
 * Declares one parameterless navigation step whose target is fixed by each implementation.
 */
namespace ZALVALIN.POS.Windows.Navigators
{
    public interface IRenavigator
    {
        void Renavigate();
    }
}
