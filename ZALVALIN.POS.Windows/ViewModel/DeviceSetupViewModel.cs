/*
 * Backs the device setup screen with an observable Devices list and two commands. One command
 * selects a device and gets this view model and the authenticator. The other performs setup and
 * gets authentication, navigation, messaging and window state. The constructor also prepares the
 * shell window: it shows the spinner, maximizes the window and sets a border thickness of 5.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Model;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class DeviceSetupViewModel : BaseViewModel
    {
        private ObservableCollection<Device> _devices;
        public ObservableCollection<Device> Devices {
            get => _devices;
            // Replacing the whole collection raises Devices; adding items to the existing
            // collection is reported by ObservableCollection itself.
            set  { _devices = value ;   NotifyPropertyChanged(nameof(Devices)); }
        }
        public ICommand DeviceSetupSelectCommand { get; }
        public ICommand DeviceSetupCommand { get; }
        public DeviceSetupViewModel(IWindowStateManager windowStateManager, 
            IAuthenticator authenticator, 
            IRenavigator renavigator,
            IMessageStateManager messageStateManager)
        {
            // Nothing in this class hides the spinner again.
            windowStateManager.ShowSpinner();
            this.windowStateManager = windowStateManager;
            this.windowStateManager.WindowState = WindowState.Maximized;
            this.windowStateManager.WindowBorderThickness = new Thickness(5);
            DeviceSetupSelectCommand = new DeviceSetupSelectCommand(this, authenticator);
            DeviceSetupCommand = new DeviceSetupCommand(authenticator, renavigator, messageStateManager, windowStateManager);
        }
    }
}
