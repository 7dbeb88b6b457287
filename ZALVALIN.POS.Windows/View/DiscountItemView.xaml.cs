/*
 * Code-behind for the item discount view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class DiscountItemView : UserControl
    {
        public DiscountItemView()
        {
            InitializeComponent();
        }
    }
}
