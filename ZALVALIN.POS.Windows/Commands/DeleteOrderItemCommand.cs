/*
 * Handles the delete action for an order line identified by an int parameter. A saved line on a
 * saved order opens the manager approval dialog for removing the line's full quantity. A new line
 * is removed from the store at once. In both cases the view model's item list is reloaded from the
 * store and the menu panel is reset to the menu item view.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using ZALVALIN.POS.Windows.ViewModel.Factories;

namespace ZALVALIN.POS.Windows.Commands;

public class DeleteOrderItemCommand : BaseCommand
{
    #region Declaration

    private readonly IViewModelFactory viewModelFactory;
    private readonly IMenuStore menuStateManager;
    private readonly OrderViewModel? viewModel;
    private readonly IOrderStore orderStateManager;

    #endregion


    public DeleteOrderItemCommand(OrderViewModel viewModel,
                                  IOrderStore orderStateManager,
                                  IViewModelFactory viewModelFactory,
                                  IWindowStateManager windowStateManager,
                                  IMenuStore menuStateManager) : base(windowStateManager)

    {
        this.viewModel = viewModel;
        this.orderStateManager = orderStateManager;
        this.viewModelFactory = viewModelFactory;
        this.menuStateManager = menuStateManager;

    }

    public override void Execute(object parameter)
    {
        if (viewModel != null)
        {
            if (parameter is int)
            {
                int identifier = (int)parameter;

                OrderItem? Item = viewModel.OrderItems
                                          .Where(x => x.identifier == identifier)
                                          .SingleOrDefault();

                // Both ids above 0 mean the line is already saved. Every other case calls
                // DeleteNewItem with the identifier, including a line that was not found.
                if (orderStateManager.Order != null && orderStateManager.Order.id > 0 && Item != null && Item.OrderItemId > 0)
                    viewModel.ShowManagerApprovalDialog(identifier: identifier,
                                                        modificationType: ModificationType.Deleted,
                                                        quantityToReduce: Item.Quantity);
                else
                    orderStateManager.DeleteNewItem(identifier);

                // This also runs after the approval dialog opens, when the store has not changed
                // yet.
                viewModel.OrderItems = orderStateManager.OrderItems;
                menuStateManager.CurrentMenuItemViewType = viewModelFactory.CreateChildViewModel(ViewType.MenuItemAppView);
            }
        }
    }
}
