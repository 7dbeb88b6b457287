/*
 * Code-behind for the confirmation box view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class ConfirmationBoxView : UserControl
    {
        public ConfirmationBoxView()
        {
            InitializeComponent();
        }
    }
}
