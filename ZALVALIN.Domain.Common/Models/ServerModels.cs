/*
 * Shared enums for discount level, error codes, module kind, change tracking, order and printer
 * status, cash tendering, screens, mapping kinds, payment, sorting, stations and order locks.
 * Several members carry Description attributes with readable text. Numbering varies by enum: some
 * start at 0, so their first member is the default value, and others start at 1, so a zero value
 * matches no member.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using System.ComponentModel;

namespace ZALVALIN.Domain.Common.Models
{
    public enum DiscountLevel
    {
        /// <summary>
        /// Order is 1 and Item is 2; a discount level of zero matches neither.
        /// </summary>
        Order =1,
        Item =2
    }
  
    /// <summary>
    /// The codes run 1 to 4 with GenericError last; zero is not a defined code.
    /// </summary>
    public enum AppErrorCode
    {
        UnReachableHost = 1,
        UnAuthorizedAccess = 2,
        InternalServerError = 3,
        GenericError = 4
    }
    public enum ModuleType
    {
        /// <summary>
        /// Cloud is 0, so an unset ModuleType field reads as Cloud.
        /// </summary>
        Cloud = 0,
        Store = 1,
        Station = 2
    }

    public enum UpdateType
    {
        /// <summary>
        /// New is 0, so an unset UpdateType reads as New.
        /// </summary>
        [Description("New")]
        New = 0,
        [Description("Modified")]
        Modified = 1,
        [Description("Removed")]
        Removed = 2
    }
    public enum ModificationType
    {
        /// <summary>
        /// Inserted starts at 1, so a zero ModificationType matches no member. None = 5 is a real
        /// member that marks an item left as it was, not the default value.
        /// </summary>
        Inserted = 1,
        [Description("Tells item comments or seats changed")]
        Updated = 2,
        Deleted = 3,
        [Description("Tells item quantity updated")]
        QuantityModified = 4,
        [Description("Existing item no operation performed ,Means item edited but no operation performed")]
        None = 5,
        [Description("It will void(delete) all items of the order")]
        VoidOrder = 6,
    }
    /// <summary>
    /// The three states run 1 to 3; only the Description text carries the display wording.
    /// </summary>
    public enum OrderStatus
    {
        [Description("New")]
        New = 1,
        [Description("Partial Recieved")]
        Partial_Received = 2,
        [Description("Recieved")]
        Received = 3
    }

    public enum PrinterStatus
    {
        Online = 1,
        Offline = 2
    }
   

    /// <summary>
    /// Every note member from Five to Hundred equals its face value, so casting, for example
    /// Twenty, to int gives 20. Balance = 0 and BalanceRound = 1 are markers rather than amounts
    /// and must be handled before any such cast. BalanceRound = 1 would otherwise read as one unit.
    /// </summary>
    public enum CurrencyNote
    {
        Five = 5,
        Ten = 10,
        Twenty = 20,
        Thirty = 30,
        Fourty = 40,
        Fifty = 50,
        Seventee = 70,
        Eighty = 80,
        Nintee = 90,
        Hundred = 100,

       //Exact Amount
       Balance = 0,

        /// <summary>
        /// User may provide amount paying ,which the restaurent will give how much round amount by defintion like 8.62 , he will give 8.65 , 8.60 or 8.70
        /// </summary>
       BalanceRound = 1,


    }

    public enum AmountBy 
    {
        Own = 1,
        Store = 2
    }
    /// <summary>
    /// Numbers run from 0 to 27 without gaps, and Store = 0 is the default. The Description gives
    /// readable text, for example ItemGroup = 1 carries Menu Group.
    /// </summary>
    public enum Screens
    {
        [Description("Store")]
        Store = 0,
        [Description("Menu Group")]
        ItemGroup = 1,
        [Description("Individual Item")]
        Item = 2,

        [Description("AddOn Item")]
        ItemAddOn = 3,

        [Description("Staff Access")]
        StaffAccess = 4,

        [Description("Cash Drawers")]
        StaffCashDrawers = 5,

        [Description("Sync Details")]
        SyncDetails = 6,



        [Description("Item Tax")]
        ItemTax = 7,

        [Description("Item Printer")]
        ItemPrinter = 8,

        [Description("Item Price")]
        ItemPrice = 9,


        [Description("Menu Items")]
        AllItem = 10,

        [Description("Tax")]
         StoreTax = 11,

        [Description("Printer")]
        StorePrinter = 12,

        [Description("Discount")]
        NormalDiscount = 13,

        [Description("Discount Access Level")]
        DiscountAccessLevel = 14,

        [Description("Dine In Table Group")]
        TableGroup = 15,

        [Description("Dine In Table Feature")]
        TableFeature = 16,

        [Description("Dine In Table")]
        Table = 17,

        [Description("Dine In Table Shape Side Mapping")]
        TableShapeSideMapping = 18,

        [Description("Dine In Table Feature Mapping")]
        TableFeatureMapping = 19,

        [Description("Item Modifier")]
        ItemModifier = 20,

        [Description("Pizza Size")]
        PizzaSize = 21,
        [Description("Pizza Toppings Size")]
        PizzaToppingsSize = 22,

        [Description("Pizza")]
        Pizza = 23,

        [Description("Pizza Toppings Group")]
        PizzaToppingsGroup = 24,

        [Description("Pizza Toppings")]
        PizzaToppings = 25,

        [Description("Pizza Toppings Detail")]
        PizzaToppingsDetail = 26,


        [Description("Module Station")]
        ModuleStation = 27,


    }

    /// <summary>
    /// Values run from 0 to 9 without gaps. Some names match Screens members, but the numbers
    /// differ: StoreTax is 1 here and 11 in Screens. A value cast from one enum to the other
    /// therefore lands on a different member.
    /// </summary>
    public enum MapperKind
    {
        Store = 0,
        StoreTax = 1,
        StorePrinter = 2,
        StoreDiscount = 3,
        StoreDiscountAccessLevel = 4,

        TableGroup = 5,
        TableFeature = 6,

        ItemCollection = 7,

        ItemPizzaCollection= 8,
        Station =9,

    }
    /// <summary>
    /// Numbered from 1, so a zero payment mode matches none of Cash, DebitCard or CreditCard.
    /// </summary>
    public enum PaymentMode
    {
        Cash = 1,
        DebitCard = 2,
        CreditCard = 3
    }

    public enum enumDiscountType
    {
        Normal = 1,
        Hourly = 2,
        BuyGet = 3
    }


    /// <summary>
    /// ASC is 1 and DESC is 2; a default zero value is neither direction.
    /// </summary>
    public enum SortDirection
    {
        ASC = 1, DESC = 2
    }

    /// <summary>
    /// Server and Kitchen each carry a Description naming the station's role in the restaurant.
    /// </summary>
    public enum StationType
    {
        [Description("Point of Sales Station in Restaurant facility")]
        Server = 1,
        [Description("Kitchen Display Station in Restaurant facility")]
        Kitchen = 2,
     }

    /// <summary>
    /// Pay on Pickup means Pay at end of the Order
    /// For Restrorent Order - Pickup is allowed, Take Out means pickup the reserved order
    /// Pay on pick up - Means user will pay at end of reserved order during pick up
    /// </summary>
    public enum PaymentOption
    {
        Card = 1,
        PayOnPickUp = 2,
    }

    /// <summary>
    /// OrderNotLock is 1, not 0, so a zero lock type matches no member. The other values name the
    /// action that holds the lock, through to ManagerAccess = 6.
    /// </summary>
    public enum LockType
    {
        OrderNotLock=1,
        OrderLockOnEdit=2,
        OrderLockOnSettle=3,
        OrderLockOnVoid = 4,
        OrderLockForView = 5,
        ManagerAccess = 6
    }
}
