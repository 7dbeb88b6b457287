/*
 * Code-behind for the tables edit view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.View
{
    public partial class TablesEditView : UserControl
    {
        public TablesEditView()
        {
            InitializeComponent();
        }
    }
}
