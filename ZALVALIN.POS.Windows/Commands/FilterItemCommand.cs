/*
 * Searches menu items by the text in the menu view model and shows the results. The trimmed search
 * text is sent to the menu service. Each returned item's icon gets the store's image folder put in
 * front of it. The items replace MenuItems, every menu group is deselected, and the current item
 * view is rebuilt for the menu item view type. An unsuccessful response goes to the error handler
 * instead.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Commands
{
    public class FilterItemCommand : BaseAsyncCommand
    {
        private readonly MenuItemViewModel menuItemViewModel;
        private readonly IMenuHttpService menuService;
        private readonly IStoreService storeService;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IResponseHandler responseHandler;
        public FilterItemCommand(MenuItemViewModel menuItemViewModel, IMenuHttpService menuService, IStoreService storeService,
            IViewModelFactory viewModelFactory, IResponseHandler responseHandler)
        {
            this.menuItemViewModel = menuItemViewModel;
            this.menuService = menuService;
            this.storeService = storeService;
            this.viewModelFactory = viewModelFactory;
            this.responseHandler = responseHandler;
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override async Task ExecuteAsync()
        {
            // Null or empty text skips the search. Whitespace-only text passes this check and is
            // sent trimmed to an empty string.
            if (!string.IsNullOrEmpty(menuItemViewModel.SearchText))
            {
                // The image folder is read before the request. It is joined to each returned icon
                // by plain string concatenation, so the folder value must already end with any
                // separator the paths need.
                string imagesUrl = storeService.GetImageFolder();
                RequestResponse<List<MenuItem>> response = await menuService.FilterItems(menuItemViewModel.SearchText.Trim());
                // A null response also falls through to the error handler below.
                if (response != null && response.status)
                {
                    List<MenuItem> items = response?.data;
                    items.ForEach(x => x.Icon = imagesUrl + x.Icon);
                    menuItemViewModel.MenuItems = new ObservableCollection<MenuItem>(items);
                    ObservableCollection<MenuGroup> groups = new ObservableCollection<MenuGroup>();
                    // No group is selected afterwards, because the results come from a search and
                    // not from one group. The groups are rebuilt into a new collection that
                    // replaces MenuGroups.
                    foreach (MenuGroup group in menuItemViewModel.MenuGroups)
                    {
                        group.IsSelected = false;
                        groups.Add(group);
                    }
                    menuItemViewModel.MenuGroups = groups;
                    // A new child view model is created for the item area only after MenuItems
                    // holds the search results.
                    menuItemViewModel.CurrentItemView = viewModelFactory.CreateChildViewModel(ViewType.MenuItemAppView);
                }
                else
                {
                    responseHandler.HandelErrorResponse(response);
                }
            }
        }
    }
}
