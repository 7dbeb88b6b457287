/*
 * Serves as its own binding source. The constructor sets the data context to the control itself,
 * so the XAML bindings read the Orders and Items collections directly. It then fills both
 * collections with three fixed entries each. The two nested row classes hold plain values with no
 * change notification, so only adding rows to or removing them from a collection refreshes the
 * bound lists.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    /// <summary>
    /// Interaction logic for OrderOldView.xaml
    /// </summary>
    public partial class OrderOldView : UserControl
    {
        /// <summary>
        /// Auto-properties raise no change events, so editing a field of a row that is already
        /// bound does not update the screen; replacing the row in Orders does.
        /// </summary>
        public class Order
        {
            public int Sno { get; set; }
            public string OrderNo { get; set; }
            public string OrderType { get; set; }
            public string CustomerName { get; set; }
            public string OrderStatus { get; set; }
            public decimal SubTotal { get; set; }
            public decimal Discount { get; set; }
            public decimal Tax { get; set; }
            public decimal GrandTotal { get; set; }

            /// <summary>
            /// All three orders created here use ClockOutline whatever their OrderStatus, so the
            /// icon does not show the status.
            /// </summary>
            public MaterialDesignThemes.Wpf.PackIconKind IconKind { get; set; }
        }
        /// <summary>
        /// Total is stored as given and is not computed from Quantity and UnitPrice, so code that
        /// changes either of them must set Total as well.
        /// </summary>
        public class Item
        {
            public int Sno { get; set; }
            public string Name { get; set; }
            public string Size { get; set; }
            public int Quantity { get; set; }
            public decimal UnitPrice { get; set; }
            public decimal Total { get; set; }

            public MaterialDesignThemes.Wpf.PackIconKind IconKind { get; set; }
        }

        /// <summary>
        /// Created inline so the collection exists before the constructor runs. Change its contents
        /// in place rather than assigning a new collection, because this plain property raises no
        /// change event and bindings would keep the old instance.
        /// </summary>
        public ObservableCollection<Order> Orders { get; set; } = new ObservableCollection<Order>();
        public ObservableCollection<Item> Items { get; set; } = new ObservableCollection<Item>();


        public OrderOldView()
        {
            InitializeComponent();
            // Adding rows after this line still reaches the bindings, because ObservableCollection
            // raises CollectionChanged on each Add.
            this.DataContext = this;

            // Sno is set by hand rather than taken from the row's position, so any new row must
            // get the next number explicitly.
            Orders.Add(new Order
            {
                Sno = 1,
                OrderNo = "#10101231212",
                OrderType = "Dine In",
                CustomerName = "John",
                OrderStatus = "New",
                SubTotal = 120.00M,
                Discount = 2.2M,
                Tax = 1.1M,
                GrandTotal = 118.21M,
                IconKind = MaterialDesignThemes.Wpf.PackIconKind.ClockOutline
            });

            Orders.Add(new Order
            {
                Sno = 2,
                OrderNo = "#101012312112",
                OrderType = "Take Away",
                CustomerName = "John",
                OrderStatus = "Kitchen",
                SubTotal = 120.00M,
                Discount = 2.2M,
                Tax = 1.1M,
                GrandTotal = 118.21M,
                IconKind = MaterialDesignThemes.Wpf.PackIconKind.ClockOutline
            });

            Orders.Add(new Order
            {
                Sno = 3,
                OrderNo = "#101012312112",
                OrderType = "Take Away",
                CustomerName = "John",
                OrderStatus = "Delivered",
                SubTotal = 120.00M,
                Discount = 2.2M,
                Tax = 1.1M,
                GrandTotal = 118.21M,
                IconKind = MaterialDesignThemes.Wpf.PackIconKind.ClockOutline
            });

            // Items carry no order number, so nothing here ties an item to any of the orders
            // above.
            Items.Add(new Item
            {
                Sno = 1,
                Name = "Pizza",
                Size = "Medium",
                Quantity = 1,
                UnitPrice = 120.00M,
                Total = 2.2M,
                IconKind = MaterialDesignThemes.Wpf.PackIconKind.ClockOutline
            });

            Items.Add(new Item
            {
                Sno = 2,
                Name = "Pepsi",
                Size = "Large",
                Quantity = 1,
                UnitPrice = 120.00M,
                Total = 2.2M,
                IconKind = MaterialDesignThemes.Wpf.PackIconKind.ClockOutline
            });

            Items.Add(new Item
            {
                Sno = 3,
                Name = "Cheeze",
                Size = "Small",
                Quantity = 1,
                UnitPrice = 120.00M,
                Total = 2.2M,
                IconKind = MaterialDesignThemes.Wpf.PackIconKind.ClockOutline
            });
        }
    }
}
