/*
 * Shows the dine-in table groups and tables and assigns the picked table to the current dine-in
 * order. The constructor resolves the DineIn order store once and keeps it for every selection.
 * Initialization loads the groups and then every table, and the group command reloads Tables for
 * one group. The table command copies the table onto both the order and the store, then calls
 * OnTableSelected, which subclasses override to change what follows the pick.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The dine-in tables by group; choosing a table puts it on the new dine-in order and asks for the guests
    /// </summary>
    public class TablesViewModel : BaseViewModel, IAsyncInitialization
    {
        protected readonly IOrderStore orderStateManager;
        private readonly ITableService tableService;
        private readonly IRenavigator guestRenavigator;
        private readonly IResponseHandler responseHandler;

        public Task Initialization { get; private set; }

        private ObservableCollection<TableGroup> _TableGroups;
        public ObservableCollection<TableGroup> TableGroups { get => _TableGroups; set { _TableGroups = value; NotifyPropertyChanged(nameof(TableGroups)); } }
        private ObservableCollection<Table> _Tables;
        public ObservableCollection<Table> Tables { get => _Tables; set { _Tables = value; NotifyPropertyChanged(nameof(Tables)); } }

        public ICommand TableGroupSelectCommand { get; }
        public ICommand TableSelectCommand { get; }
        public ICommand ExitCommand { get; }

        public TablesViewModel(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator pinRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, ITableService tableService, IRenavigator guestRenavigator, IOrderService orderService,
            IResponseHandler responseHandler)
        {
            this.windowStateManager = windowStateManager;
            this.messageStateManager = messageStateManager;
            this.tableService = tableService;
            this.guestRenavigator = guestRenavigator;
            this.responseHandler = responseHandler;
            orderStateManager = orderStateManagerResolver(enumOrderType.DineIn);
            // A command parameter that is not an int becomes null here, which LoadTables treats as
            // all tables.
            TableGroupSelectCommand = new RelayCommand(async parameter => await LoadTables(parameter as int?));
            TableSelectCommand = new RelayCommand(SelectTable);
            // Without a PIN navigator ExitCommand stays null, so the view gets no logout command.
            if (pinRenavigator != null)
            {
                ExitCommand = new LogoutCommand(null, authenticator, windowStateManager, pinRenavigator, messageStateManager, orderStateManager, orderService, responseHandler);
            }
            Initialization = InitializeAsync();
        }

        public static TablesViewModel CreateInstance(IAuthenticator authenticator, IMessageStateManager messageStateManager, IRenavigator pinRenavigator, IWindowStateManager windowStateManager,
            Func<enumOrderType, IOrderStore> orderStateManagerResolver, ITableService tableService, IRenavigator guestRenavigator, IOrderService orderService,
            IResponseHandler responseHandler)
        {
            return new TablesViewModel(authenticator, messageStateManager, pinRenavigator, windowStateManager, orderStateManagerResolver, tableService, guestRenavigator, orderService, responseHandler);
        }

        private async Task InitializeAsync()
        {
            var response = await tableService.GetGroups();
            // Groups are set only on success; a failed group call leaves TableGroups unset and is
            // not reported, but the tables still load.
            if (response != null && response.status)
            {
                TableGroups = new ObservableCollection<TableGroup>(response.data ?? new List<TableGroup>());
            }
            // Passing null loads every table, so the first screen shows all tables before any
            // group is chosen.
            await LoadTables(null);
        }

        private async Task LoadTables(int? groupId)
        {
            // groupId > 0 is false for null, 0 and negatives, so all of those load every table;
            // groupId 3 calls GetTableByGroup(3).
            var response = groupId > 0 ? await tableService.GetTableByGroup(groupId.Value) : await tableService.GetAllTables();
            if (response != null && response.status)
            {
                Tables = new ObservableCollection<Table>(response.data ?? new List<Table>());
            }
            else
            {
                // The response handed on may be null; Tables keeps its previous contents.
                responseHandler.HandelErrorResponse(response);
            }
        }

        private void SelectTable(object parameter)
        {
            // The parameter must be a boxed int table id; any other value, or a null Tables,
            // matches nothing and the pick is ignored.
            var table = Tables?.FirstOrDefault(x => parameter is int id && x.Id == id);
            // Nothing changes unless the store's current order is a DineInOrder.
            if (table != null && orderStateManager.Order is DineInOrder order)
            {
                // The cast requires the DineIn store to also implement IDineInOrderStore.
                var dineInOrderStateManager = (IDineInOrderStore)orderStateManager;
                // Id, sync id and name are written to both the order and the store, so both carry
                // the same table.
                order.TableId = table.Id;
                order.TableSyncId = table.SyncId;
                order.TableName = table.Name;
                dineInOrderStateManager.TableName = table.Name;
                dineInOrderStateManager.TableSyncId = table.SyncId;
                dineInOrderStateManager.TableId = table.Id;
                OnTableSelected();
            }
        }

        /// <summary>
        /// Runs only after the table is written; the base version moves on to the guests screen.
        /// </summary>
        protected virtual void OnTableSelected()
        {
            guestRenavigator.Renavigate();
        }
    }
}
