/*
 * Code-behind for the order type view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class OrderTypeView : UserControl
    {
        public OrderTypeView()
        {
            InitializeComponent();
        }
    }
}
