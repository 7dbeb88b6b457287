/*
 * Marks one device in the device setup list as selected, based on a POS module id passed as a
 * string, and records that id on the current user. Every device is deselected first, so at most
 * one module id ends up applied. The devices are then gathered into a new collection that replaces
 * the view model's Devices.
 */
using ZALVALIN.POS.Windows.Model;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using System.Collections.ObjectModel;

namespace ZALVALIN.POS.Windows.Commands
{
    public class DeviceSetupSelectCommand : BaseCommand
    {
        private readonly DeviceSetupViewModel deviceSetupViewModel;
        private readonly IAuthenticator authenticator;

        public DeviceSetupSelectCommand(DeviceSetupViewModel deviceSetupViewModel, IAuthenticator authenticator)
        {
            this.deviceSetupViewModel = deviceSetupViewModel;
            this.authenticator = authenticator;
        }

        public override void Execute(object parameter)
        {
            // Only a string that parses as an int is handled. For example, "3" selects the device
            // with PosModuleId 3. Any other parameter, or non-numeric text, leaves the devices and
            // the user unchanged.
            if (parameter is string && int.TryParse((string)parameter, out int posModuleId))
            {
                ObservableCollection<Device> viewModel = new ObservableCollection<Device>();
                foreach (Device item in deviceSetupViewModel.Devices)
                {
                    // Deselecting before the comparison lets a fresh selection clear the previous
                    // one. If no device matches, all devices end up deselected and
                    // CurrentUser.PosModuleId keeps its old value.
                    item.IsSelected = false;
                    if (item.PosModuleId == posModuleId)
                    {
                        item.IsSelected = true;
                        authenticator.CurrentUser.PosModuleId = item.PosModuleId;
                    }
                    viewModel.Add(item);
                }
                // The same device objects are assigned as a new collection instance rather than
                // being changed in place in the existing one.
                deviceSetupViewModel.Devices = viewModel;
            }
        }
    }
}
