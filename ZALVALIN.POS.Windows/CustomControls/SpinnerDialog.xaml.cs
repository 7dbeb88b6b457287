/*
 * Code-behind for the spinner control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.CustomControls
{
    public partial class SpinnerDialog : UserControl
    {
        public SpinnerDialog()
        {
            InitializeComponent();
        }
    }
}
