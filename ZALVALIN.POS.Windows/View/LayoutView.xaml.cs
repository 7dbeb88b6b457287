/*
 * Shows a WPF window bound to whatever object the caller passes, and suppresses touch boundary
 * feedback.
 */
using ZALVALIN.POS.Windows.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALVALIN.POS.Windows.View
{
    /// <summary>
    /// Interaction logic for LayoutView.xaml
    /// </summary>
    public partial class LayoutView : Window
    {
        public LayoutView(object datacontext)
        {
            InitializeComponent();
            this.DataContext = datacontext;
        }

        protected override void OnManipulationBoundaryFeedback(ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the feedback handled keeps WPF from shifting the whole window when a touch
            // pan reaches the edge of scrollable content.
            e.Handled = true;
        }
    }
}
