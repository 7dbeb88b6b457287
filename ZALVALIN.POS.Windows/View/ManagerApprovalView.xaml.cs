/*
 * Code-behind for the manager approval view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class ManagerApprovalView : UserControl
    {
        public ManagerApprovalView()
        {
            InitializeComponent();
        }
    }
}
