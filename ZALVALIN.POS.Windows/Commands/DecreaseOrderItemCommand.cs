/*
 * Handles the decrease-quantity action for an order line identified by an int parameter. A line
 * already saved on a saved order needs manager approval to go down by one. A new line is decreased
 * directly in the store.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;

namespace ZALVALIN.POS.Windows.Commands;

public class DecreaseOrderItemCommand : BaseCommand
{
    #region Declaration

    private readonly OrderViewModel viewModel;
    private readonly IOrderStore orderStateManager;

    #endregion

    public DecreaseOrderItemCommand(OrderViewModel viewModel,
                                    IOrderStore orderStateManager)
    {
        this.viewModel = viewModel;
        this.orderStateManager = orderStateManager;
    }

    public override void Execute(object parameter)
    {
        if (parameter is int)
        {
            int identifier = (int)parameter;

            // SingleOrDefault throws if two lines share the identifier and yields null if none
            // matches.
            OrderItem? Item = viewModel.OrderItems
                                      .Where(x => x.identifier == identifier)
                                      .SingleOrDefault();

            if (orderStateManager.Order != null && orderStateManager.Order.id > 0 && Item != null && Item.OrderItemId > 0)
            {
                // A saved line at quantity 1 is left unchanged by this command, and no dialog
                // opens.
                if (Item.Quantity > 1)
                {
                    viewModel.ShowManagerApprovalDialog(identifier: identifier,
                                                        modificationType: ModificationType.QuantityModified,
                                                        1);
                }
            }
            else
            {
                orderStateManager.DecreaseQuantity(identifier);
            }
        }
    }
}
