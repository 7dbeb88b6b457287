/*
 * Executing this command only calls the injected renavigator, whatever the parameter is; the base
 * receives a null window state manager cast to IWindowStateManager.
 */
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using System.Windows;

namespace ZALVALIN.POS.Windows.Commands
{
    public class OrderCombineNavCommand : BaseCommand
    {
        private readonly IOrderStore orderStateManager = null;
        public OrderCombineNavCommand(IOrderStore orderStateManager, IRenavigator renavigator) : base((IWindowStateManager)null, renavigator)
        {
            this.orderStateManager = orderStateManager;
        }

        public override void Execute(object parameter)
        {
            renavigator.Renavigate();
        }
    }
}
