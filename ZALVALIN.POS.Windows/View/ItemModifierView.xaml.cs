/*
 * Code-behind for the item modifier view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class ItemModifierView : UserControl
    {
        public ItemModifierView()
        {
            InitializeComponent();
        }
    }
}
