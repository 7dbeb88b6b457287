/*
 * Keeps one static number-pad window and one static control that the pad edits; every control that
 * turns the attached property on shares both. Turning the property on subscribes the control's
 * GotFocus event. Focusing the control makes it the current control and opens the pad if none is
 * open. TouchScreenText reads and writes the current control's Text or Password, so the pad's
 * commands never hold a reference to the text box themselves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ZALVALIN.Windows.Controls.Commands.TouchScreenNumberKeyboard
{
    /// <summary>
    /// Number pad window opened for a TextBox or PasswordBox that sets TouchScreenNumberKeyBoard.TouchScreenNumberKeyBoard="True";
    /// its buttons raise the Commands, which append to or clear TouchScreenText.
    /// </summary>
    public class TouchScreenNumberKeyBoard : Window
    {
        /// <summary>
        /// The pad that is open, or null when none is. The Closed handler resets it, so the next
        /// focus opens a fresh window.
        /// </summary>
        public static Window _InstanceObject;
        /// <summary>
        /// Replaced on every focus, even while the pad stays open, so the keys then edit the box
        /// that was focused most recently.
        /// </summary>
        private static Control _CurrentControl;

        /// <summary>
        /// Gives "" when no control has had focus or when it is neither a TextBox nor a
        /// PasswordBox; in that case the setter does nothing.
        /// </summary>
        public static string TouchScreenText
        {
            get
            {
                if (_CurrentControl is TextBox textBox) return textBox.Text;
                if (_CurrentControl is PasswordBox passwordBox) return passwordBox.Password;
                return "";
            }
            set
            {
                if (_CurrentControl is TextBox textBox) textBox.Text = value;
                else if (_CurrentControl is PasswordBox passwordBox) passwordBox.Password = value;
            }
        }

        public static readonly DependencyProperty TouchScreenNumberKeyBoardProperty = DependencyProperty.RegisterAttached(
            "TouchScreenNumberKeyBoard", typeof(bool), typeof(TouchScreenNumberKeyBoard), new PropertyMetadata(false, OnTouchScreenNumberKeyBoardChanged));

        public static bool GetTouchScreenNumberKeyBoard(DependencyObject obj) => (bool)obj.GetValue(TouchScreenNumberKeyBoardProperty);
        public static void SetTouchScreenNumberKeyBoard(DependencyObject obj, bool value) => obj.SetValue(TouchScreenNumberKeyBoardProperty, value);

        public TouchScreenNumberKeyBoard()
        {
            Title = "";
            Width = 240;
            Height = 320;
            Topmost = true;
            // The pad does not take activation when shown, so keyboard focus stays in the box
            // being edited.
            ShowActivated = false;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // With 13 keys in three columns, the grid makes five rows: 1–9, then C 0 Enter, and
            // the "." key alone in the last row.
            var keys = new UniformGrid { Columns = 3 };
            AddKey(keys, "1", Commands.Cmd1); AddKey(keys, "2", Commands.Cmd2); AddKey(keys, "3", Commands.Cmd3);
            AddKey(keys, "4", Commands.Cmd4); AddKey(keys, "5", Commands.Cmd5); AddKey(keys, "6", Commands.Cmd6);
            AddKey(keys, "7", Commands.Cmd7); AddKey(keys, "8", Commands.Cmd8); AddKey(keys, "9", Commands.Cmd9);
            AddKey(keys, "C", Commands.CmdClear); AddKey(keys, "0", Commands.Cmd0); AddKey(keys, "Enter", Commands.CmdEnter);
            AddKey(keys, ".", Commands.CmdDot);
            Content = keys;
        }

        private void AddKey(UniformGrid keys, string text, RoutedUICommand command)
        {
            // The keys cannot take focus, so pressing one leaves focus in the edited box. The
            // command is routed to this window.
            keys.Children.Add(new Button { Content = text, Command = command, CommandTarget = this, Focusable = false });
        }

        private static void OnTouchScreenNumberKeyBoardChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Anything that is not a Control is ignored.
            if (d is not Control host) return;
            // Setting the property back to false unsubscribes, so that control no longer opens the
            // pad or becomes the target.
            if ((bool)e.NewValue) host.GotFocus += OnGotFocus;
            else host.GotFocus -= OnGotFocus;
        }

        private static void OnGotFocus(object sender, RoutedEventArgs e)
        {
            _CurrentControl = (Control)sender;
            if (_InstanceObject == null)
            {
                _InstanceObject = new TouchScreenNumberKeyBoard();
                _InstanceObject.Closed += (s, a) => _InstanceObject = null;
                _InstanceObject.Show();
            }
        }
    }
}
