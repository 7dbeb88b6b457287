/*
 * Code-behind for the pizza toppings size view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class PizzaToppingsSizeView : UserControl
    {
        public PizzaToppingsSizeView()
        {
            InitializeComponent();
        }
    }
}
