/*
 * Reuses the dine-in table picker inside a dialog. It passes null for the PIN and guest
 * navigators, so no Exit command is created. It overrides OnTableSelected so that picking a table
 * closes the dialog instead of moving on. The base class still loads the groups and tables and
 * writes the chosen table onto the current dine-in order.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The tables dialog of a dine-in order: moves the order to the chosen table
    /// </summary>
    public class TablesEditViewModel : TablesViewModel
    {
        public ICommand DialogCloseCommand { get; }

        public TablesEditViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, ITableService tableService, IAppStateManager appStateManager, IResponseHandler responseHandler)
            : base(authenticator, messageStateManager, null, windowStateManager, orderStateManagerResolver, tableService, null, null, responseHandler)
        {
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }

        public static TablesEditViewModel CreateInstance(IAuthenticator authenticator, IMessageStateManager messageStateManager, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, ITableService tableService, IAppStateManager appStateManager, IResponseHandler responseHandler)
        {
            return new TablesEditViewModel(authenticator, messageStateManager, windowStateManager, orderStateManagerResolver, tableService, appStateManager, responseHandler);
        }

        /// <summary>
        /// This override must stay: the base version calls the guest navigator, which is null here.
        /// </summary>
        protected override void OnTableSelected()
        {
            DialogCloseCommand.Execute(null);
        }
    }
}
