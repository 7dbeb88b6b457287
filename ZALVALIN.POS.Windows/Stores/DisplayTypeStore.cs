/*
 * Passes a chosen display type on to every subscriber of DisplayTypeChanged.
 */
using ZALVALIN.POS.Windows.Model.Enum;
using ZALVALIN.POS.Windows.ViewModel;
using System;

namespace ZALVALIN.POS.Windows.Stores
{
    public class DisplayTypeStore
    {
        public event Action<DisplayType> DisplayTypeChanged;

        public void OnMenuItemViewTypeChanged(DisplayType displayType)
        {
            DisplayTypeChanged?.Invoke(displayType);
        }
    }
}
