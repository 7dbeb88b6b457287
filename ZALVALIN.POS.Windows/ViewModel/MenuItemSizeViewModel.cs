/*
 * Backs the dialog that lists the sizes of one menu item. Each time the menu store raises
 * MenuItemSizeChanged, it copies the store's current MenuItemSize into a title and a size list.
 * Size selection goes to MenuItemSizeSelectCommand and closing goes to DialogCloseCommand. The
 * store subscription is made in the constructor and removed in Dispose, so the view model keeps
 * getting updates until it is disposed.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
    public class MenuItemSizeViewModel : BaseViewModel
    {
        private readonly IMenuStore menuStateManager;

        private string _Title;
        public string Title { get => _Title; set { _Title = value; NotifyPropertyChanged(nameof(Title)); } }
        private ObservableCollection<ItemSize> _MenuItemSizes;
        public ObservableCollection<ItemSize> MenuItemSizes { get => _MenuItemSizes; set { _MenuItemSizes = value; NotifyPropertyChanged(nameof(MenuItemSizes)); } }

        public ICommand MenuItemSizeSelectCommand { get; }
        public ICommand DialogCloseCommand { get; }

        public MenuItemSizeViewModel(IWindowStateManager windowStateManager, INavigator navigator, IViewModelFactory viewModelFactory, IMenuStore menuStateManager,
            IMenuHttpService menuService, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager)
        {
            this.windowStateManager = windowStateManager;
            this.menuStateManager = menuStateManager;
            // Title and MenuItemSizes stay null until the store raises this event, because nothing
            // is copied from the store at construction.
            menuStateManager.MenuItemSizeChanged += OnMenuItemSizeChanged;
            MenuItemSizeSelectCommand = new MenuItemSizeSelectCommand(this, menuService, orderStateManagerResolver, menuStateManager, windowStateManager, appStateManager, viewModelFactory);
            DialogCloseCommand = new DialogCloseCommand(windowStateManager);
        }

        private void OnMenuItemSizeChanged()
        {
            Title = menuStateManager.MenuItemSize?.Name;
            // A null MenuItemSize or a null listSize gives an empty collection rather than null,
            // so the binding always gets a list. Title is null in that case.
            MenuItemSizes = new ObservableCollection<ItemSize>(menuStateManager.MenuItemSize?.listSize ?? new List<ItemSize>());
        }

        public override void Dispose()
        {
            menuStateManager.MenuItemSizeChanged -= OnMenuItemSizeChanged;
            base.Dispose();
        }
    }
}
