/*
 * Code-behind for the pizza crust area view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class PizzaToppingsCrustAreaView : UserControl
    {
        public PizzaToppingsCrustAreaView()
        {
            InitializeComponent();
        }
    }
}
