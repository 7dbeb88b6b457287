/*
 * Code-behind for the item size view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class ItemSizeView : UserControl
    {
        public ItemSizeView()
        {
            InitializeComponent();
        }
    }
}
