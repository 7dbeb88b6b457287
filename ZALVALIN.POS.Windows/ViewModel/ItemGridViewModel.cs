/*
 * Variant of ItemViewModel with no members of its own. The constructor forwards its seven
 * dependencies to the base unchanged, so its behavior is identical to the base class.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using System.Windows;

namespace ZALVALIN.POS.Windows.ViewModel
{
	public class ItemGridViewModel : ItemViewModel
	{
		/// <summary>
		/// The constructor body is empty; any setup for the grid view happens in ItemViewModel.
		/// </summary>
		public ItemGridViewModel(IWindowStateManager windowStateManager, INavigator navigator, IViewModelFactory viewModelFactory, IMenuStore menuStateManager, IMenuHttpService menuService, Func<enumOrderType, IOrderStore> orderStateManagerResolver, IAppStateManager appStateManager) : base(windowStateManager, navigator, viewModelFactory, menuStateManager, menuService, orderStateManagerResolver, appStateManager)
		{
		}
	}
}
