/*
 * Backs a guest-count prompt. Guests holds the entered value as text, and all the work is done by
 * the two commands, each of which gets this view model. Entering uses the menu renavigator, while
 * exiting uses the pin renavigator together with the order service and the response handler. Both
 * commands receive the store resolver rather than a resolved store.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.ViewModel
{
	public class GuestViewModel : BaseViewModel
	{
		/// <summary>
		/// Backing storage is a private auto-property rather than a field; it starts as null.
		/// </summary>
		string _Guests { get; set; }
		/// <summary>
		/// Kept as a string; this view model does no parsing or range checking.
		/// </summary>
		public string Guests
		{
			get { return _Guests; }
			set
			{
				_Guests = value;
				NotifyPropertyChanged("Guests");
			}
		}

		public ICommand EnterGuestCommand { get; }
		public ICommand ExitOrderCommand { get; }

		public GuestViewModel(IAuthenticator authenticator, 
			                    IMessageStateManager messageStateManager, 
			                    IRenavigator menuRenavigator, 
			                    IRenavigator pinRenavigator, 
			                    IWindowStateManager windowStateManager, 
			                    Func<enumOrderType, IOrderStore> orderStateManagerResolver,
			                    IOrderService orderService,
			                    IResponseHandler responseHandler)
		{
			// The resolver is passed along unresolved, so this view model picks no order store
			// itself.
			EnterGuestCommand = new EnterGuestCommand(this, orderStateManagerResolver, authenticator, menuRenavigator, messageStateManager, windowStateManager);
			ExitOrderCommand = new ExitGuestCommand(this, orderStateManagerResolver, authenticator, pinRenavigator, messageStateManager, windowStateManager, orderService, responseHandler);
		}
	}
}
