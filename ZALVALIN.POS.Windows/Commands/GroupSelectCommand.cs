/*
 * Loads the menu items of a chosen menu group and marks that group as selected. ExecuteAsync
 * fetches the group's items through the menu HTTP service and prefixes each item's Icon with the
 * store's image folder. It then replaces the view model's item collection and rebuilds the group
 * collection with new selection flags. Finally it sets the menu store's current item view to a
 * newly created MenuItemAppView child view model. A null or failed response goes to the response
 * handler and leaves the view model unchanged.
 */
using System.Collections.ObjectModel;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.Commands
{
    public class GroupSelectCommand : BaseAsyncCommand<int>
    {
        private readonly MenuItemViewModel menuItemViewModel;
        private readonly IMenuHttpService menuService;
        private readonly IStoreService storeService;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IMenuStore menuStateManager;
        private readonly IResponseHandler responseHandler;

        public GroupSelectCommand(
            MenuItemViewModel menuItemViewModel,
            IMenuHttpService menuService,
            IStoreService storeService,
            IViewModelFactory viewModelFactory,
            IMenuStore menuStateManager,
            IResponseHandler responseHandler
            )
        {
            this.menuItemViewModel = menuItemViewModel;
            this.menuService = menuService;
            this.storeService = storeService;
            this.viewModelFactory = viewModelFactory;
            this.menuStateManager = menuStateManager;
            this.responseHandler = responseHandler;
        }       

        /// <summary>
        /// The command is disabled while any of its own tasks is still running, so a second tap
        /// cannot start a parallel load.
        /// </summary>
        public override bool CanExecute(int parameter) => runningTasks.Count.Equals(0);

        public override async Task ExecuteAsync(int Id)
        {
            var items = new List<MenuItem>();
            var response = await menuService.GetGroupItems(Id);
            if(response != null && response.status)
            {
                items = response?.data;
                var imagesUrl = storeService.GetImageFolder();
                // This is plain string concatenation, so no separator is added between the folder
                // and the icon path.
                items.ForEach(x => x.Icon = imagesUrl + x.Icon);
                menuItemViewModel.MenuItems = new ObservableCollection<MenuItem>(items);

                // The same group objects are copied into a new collection that is assigned back,
                // so the MenuGroups property itself is replaced rather than edited in place.
                var groups = new ObservableCollection<MenuGroup>();
                foreach (var group in menuItemViewModel.MenuGroups)
                {
                    // Every flag is cleared first, so only groups whose Id equals the requested Id
                    // end up selected.
                    group.IsSelected = false;
                    if (group.Id.Equals(Id))
                    {
                        group.IsSelected = true;
                    }
                    groups.Add(group);
                }
                menuItemViewModel.MenuGroups = groups;
                menuStateManager.CurrentMenuItemViewType = viewModelFactory.CreateChildViewModel(Navigators.ViewType.MenuItemAppView);
            }            
            else
            {
                responseHandler.HandelErrorResponse(response);
            }
        }
    }
}
