/*
 * Holds the customer delivery address being entered and exposes two commands that act on it. The
 * close command gets this view model and the window state manager. The add command also gets the
 * order store resolver, app state, a renavigator and the message state manager. The constructor
 * creates the address empty, and assigning a new address raises a change notification so bound
 * views refresh.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class DeliveryAddressViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing storage for CustomerDeliveryAddress; writing it directly raises no change
        /// notification, so assign through the public property.
        /// </summary>
        private Domain.Desktop.Models.CustomerDeliveryAddress _CustomerDeliveryAddress{ get; set; }
        public Domain.Desktop.Models.CustomerDeliveryAddress CustomerDeliveryAddress {
            get => _CustomerDeliveryAddress;
            set {
                _CustomerDeliveryAddress = value;
                NotifyPropertyChanged(nameof(CustomerDeliveryAddress));
            } 
        }

        public ICommand DeliveryAddressAddCommand { get; set; }
        public ICommand DeliveryAddressCloseCommand { get; set; }

        public DeliveryAddressViewModel(IMessageStateManager messageStateManager,
                    IWindowStateManager windowStateManager,
                    Func<enumOrderType, IOrderStore> orderStateManagerResolver,
                    IAppStateManager appStateManager,
                    IRenavigator menuRenavigator)
        {
                        this.windowStateManager = windowStateManager;
            // Starts with a new empty address so bindings have an object to write into from the
            // start.
            CustomerDeliveryAddress = new Domain.Desktop.Models.CustomerDeliveryAddress();
            DeliveryAddressCloseCommand = new DeliveryAddressCloseCommand(this, windowStateManager);
            // The add command receives the resolver function, not a resolved store; which order
            // type it resolves is decided inside the command.
            DeliveryAddressAddCommand = new DeliveryAddressAddCommand(this, orderStateManagerResolver, windowStateManager, appStateManager, menuRenavigator,  messageStateManager);
        }
        public static DeliveryAddressViewModel CreateInstance(IMessageStateManager messageStateManager,
                                                              IWindowStateManager windowStateManager,
                    Func<enumOrderType, IOrderStore> orderStateManagerResolver,
                    IAppStateManager appStateManager,
                    IRenavigator guestRenavigator)
        {
            // Only forwards its arguments; the renavigator passed here becomes the constructor's
            // menuRenavigator.
            DeliveryAddressViewModel viewModel = new DeliveryAddressViewModel(messageStateManager, windowStateManager, orderStateManagerResolver,  appStateManager, guestRenavigator);

            return viewModel;
        }
    }
}
