/*
 * Specialises the shared order screen for take-away orders by adding a bindable customer name that
 * follows the take-away order store. The constructor subscribes to the store's customer-change
 * event, CreateInstance then runs Init to set the take-away flag, and Dispose removes the
 * subscription before handing off to the base.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Station.Interfaces.Services;
using ZALVALIN.POS.Windows.Navigators;
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using ZALVALIN.POS.Windows.ViewModel.Factories;
using Microsoft.Extensions.Options;
using System;

namespace ZALVALIN.POS.Windows.ViewModel;

public class TakeAwayOrderViewModel : OrderViewModel
{
    

    private string _CustomerName
    {
        get;
        set;
    }

    public string CustomerName
    {
        get
        {
            return _CustomerName;
        }
        set
        {
            _CustomerName = value;
            NotifyPropertyChanged("CustomerName");
        }
    }
   
    /// <summary>
    /// The base's order store must implement ITakeAwayOrderStore, or the cast in this constructor
    /// throws InvalidCastException.
    /// </summary>
    public TakeAwayOrderViewModel(
        IAuthenticator authenticator,
        IMessageStateManager messageStateManager,
        IRenavigator renavigator,
        IWindowStateManager windowStateManager,
        Func<enumOrderType, IOrderStore> orderStateManagerResolver,
        Func<enumOrderType, IOrder> CurrentOrderResolver,       
        INavigator navigator,
        IViewModelFactory viewModelFactory,
        IAppStateManager appStateManager,
        IMenuStore menuStateManager,
        IDiscountService discountService,
        IResponseHandler responseHandler) : base(authenticator, messageStateManager, renavigator, windowStateManager, orderStateManagerResolver, CurrentOrderResolver, navigator, viewModelFactory, appStateManager, menuStateManager, discountService, responseHandler)
    {        
        ((ITakeAwayOrderStore)orderStateManager).CustomerInfoChangedEvent += OnCustomerInfoChanged;        
    }

    public static TakeAwayOrderViewModel CreateInstance(        
        IAuthenticator authenticator,
        IMessageStateManager messageStateManager,
        IRenavigator renavigator,
        IWindowStateManager windowStateManager,
        Func<enumOrderType, IOrderStore> orderStateManagerResolver,
        Func<enumOrderType, IOrder> CurrentOrderResolver,        
        INavigator navigator,
        IViewModelFactory viewModelFactory,
        IAppStateManager appStateManager,
        IMenuStore menuStateManager,
        IDiscountService discountService,
        IResponseHandler responseHandler)
                {
        var viewModel = new TakeAwayOrderViewModel(authenticator,messageStateManager,renavigator,windowStateManager,orderStateManagerResolver,CurrentOrderResolver,navigator,viewModelFactory,appStateManager, menuStateManager,discountService, responseHandler);
        // Init is called here rather than in the constructor, so an instance made only through the
        // constructor never has the take-away flag computed.
        viewModel.Init();

        return viewModel;
    }
    private void OnCustomerInfoChanged()
    {
        // Null name parts concatenate as empty strings. First name "Ann" and last name "Lee" give
        // "Ann Lee", while a null CustomerInfo gives a single space.
        CustomerName = ((ITakeAwayOrderStore)orderStateManager).CustomerInfo?.FirstName + " " + ((ITakeAwayOrderStore)orderStateManager).CustomerInfo?.LastName;
    }

    protected override void Init()
    {
        base.Init();
        // The flag is true only when an order exists and its type is TakeAway; a null order or any
        // other type clears it.
        IsTakeAwayOrDriveThru = CurrentOrder != null && CurrentOrder.OrderType == enumOrderType.TakeAway;
    }

    ~TakeAwayOrderViewModel()
    {        
    }

    /// <summary>
    /// Unsubscribing before base.Dispose stops the store's event from keeping a reference to this
    /// view model and calling back into it after disposal.
    /// </summary>
    public override void Dispose()
    {
        ((ITakeAwayOrderStore)orderStateManager).CustomerInfoChangedEvent -= OnCustomerInfoChanged;
        base.Dispose();
    }

}
