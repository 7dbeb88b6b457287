/*
 * Code-behind for the auto-logout view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class AutoLogoutView : UserControl
    {
        public AutoLogoutView()
        {
            InitializeComponent();
        }
    }
}
