/*
 * Code-behind for the rate type view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class RateTypeView : UserControl
    {
        public RateTypeView()
        {
            InitializeComponent();
        }
    }
}
