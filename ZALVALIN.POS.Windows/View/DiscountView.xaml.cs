/*
 * Code-behind for the discount view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class DiscountView : UserControl
    {
        public DiscountView()
        {
            InitializeComponent();
        }
    }
}
