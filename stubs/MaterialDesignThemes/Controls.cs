// Stands in for the MaterialDesignThemes.Wpf controls and icon kinds that the POS client uses (Card, PopupBox, Snackbar with its
// MessageQueue, PackIconKind), and maps the MaterialDesign XAML namespace onto them.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
[assembly: XmlnsPrefix("http://materialdesigninxaml.net/winfx/xaml/themes", "materialDesign")]

namespace MaterialDesignThemes.Wpf
{
    public class Card : ContentControl
    {
    }

    public class PopupBox : ContentControl
    {
    }

    public class Snackbar : Control
    {
        public static readonly DependencyProperty MessageQueueProperty = DependencyProperty.Register(nameof(MessageQueue), typeof(SnackbarMessageQueue), typeof(Snackbar));

        public SnackbarMessageQueue MessageQueue
        {
            get => (SnackbarMessageQueue)GetValue(MessageQueueProperty);
            set => SetValue(MessageQueueProperty, value);
        }
    }

    public enum PackIconKind
    {
        /// <summary>
        /// Only ClockOutline here; the library's PackIconKind has thousands of kinds.
        /// </summary>
        ClockOutline
    }
}
