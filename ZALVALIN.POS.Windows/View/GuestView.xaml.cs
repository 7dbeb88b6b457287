/*
 * Code-behind for the guest view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class GuestView : UserControl
    {
        public GuestView()
        {
            InitializeComponent();
        }
    }
}
