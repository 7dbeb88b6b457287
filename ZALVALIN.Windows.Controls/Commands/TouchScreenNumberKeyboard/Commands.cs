/*
 * Gives a touch-screen number keypad its button behaviour through WPF routed commands: each of the
 * thirteen commands is bound at class level to TouchScreenNumberKeyBoard and funnels into one
 * handler. The handler edits the keypad's shared static TouchScreenText, appending a digit or dot
 * or emptying it, or on Enter closes the static keypad instance. The bindings are registered once,
 * by the static constructor, the first time any static member of Commands is touched, for example
 * when markup resolves one of the command fields.
 */
using System.Windows;
using System.Windows.Input;

namespace ZALVALIN.Windows.Controls.Commands.TouchScreenNumberKeyboard
{
    public static class Commands
    {
        /// <summary>
        /// Each command has its own instance, and RunCommand tells them apart by reference, so a
        /// button must use these exact objects to be recognised.
        /// </summary>
        public static RoutedUICommand Cmd1 = new RoutedUICommand();
        public static RoutedUICommand Cmd2 = new RoutedUICommand();
        public static RoutedUICommand Cmd3 = new RoutedUICommand();
        public static RoutedUICommand Cmd4 = new RoutedUICommand();
        public static RoutedUICommand Cmd5 = new RoutedUICommand();
        public static RoutedUICommand Cmd6 = new RoutedUICommand();
        public static RoutedUICommand Cmd7 = new RoutedUICommand();
        public static RoutedUICommand Cmd8 = new RoutedUICommand();
        public static RoutedUICommand Cmd9 = new RoutedUICommand();
        public static RoutedUICommand Cmd0 = new RoutedUICommand();
        public static RoutedUICommand CmdDot = new RoutedUICommand();
        public static RoutedUICommand CmdClear = new RoutedUICommand();
        public static RoutedUICommand CmdEnter = new RoutedUICommand();

        /// <summary>
        /// Field initializers run before this body, so every command field is already created when
        /// the bindings are built from them.
        /// </summary>
        static Commands()
        {
            SetCommandBinding();
        }

        /// <summary>
        /// Builds one binding per command, all sharing the RunCommand handler, so adding a key
        /// means adding a field, a binding here, a registration below and a branch in RunCommand.
        /// </summary>
        private static void SetCommandBinding()
        {
            CommandBinding cmd1 = new CommandBinding(Cmd1, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd2 = new CommandBinding(Cmd2, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd3 = new CommandBinding(Cmd3, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd4 = new CommandBinding(Cmd4, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd5 = new CommandBinding(Cmd5, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd6 = new CommandBinding(Cmd6, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd7 = new CommandBinding(Cmd7, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd8 = new CommandBinding(Cmd8, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd9 = new CommandBinding(Cmd9, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmd0 = new CommandBinding(Cmd0, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmddot = new CommandBinding(CmdDot, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmdenter = new CommandBinding(CmdEnter, new ExecutedRoutedEventHandler(RunCommand));
            CommandBinding cmdclear = new CommandBinding(CmdClear, new ExecutedRoutedEventHandler(RunCommand));

            // Class-level registration applies to every TouchScreenNumberKeyBoard instance, so a
            // command raised from inside any keypad reaches RunCommand without per-instance
            // bindings.
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd1);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd2);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd3);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd4);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd5);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd6);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd7);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd8);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd9);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmd0);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmddot);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmdenter);
            CommandManager.RegisterClassCommandBinding(typeof(TouchScreenNumberKeyBoard), cmdclear);
        }

        /// <summary>
        /// Only appends, with no length or format check; pressing 1, dot, 5 in turn leaves
        /// TouchScreenText ending in "1.5".
        /// </summary>
        private static void SetText(string number)
        {
            TouchScreenNumberKeyBoard.TouchScreenText += number;
        }

        /// <summary>
        /// Tests the command against each field in turn and returns at the first match; a command
        /// that matches none falls through and changes nothing.
        /// </summary>
        public static void RunCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == Cmd1)
            {
                SetText("1");
                return;
            }
            if (e.Command == Cmd2)
            {
                SetText("2");
                return;
            }
            if (e.Command == Cmd3)
            {
                SetText("3");
                return;
            }
            if (e.Command == Cmd4)
            {
                SetText("4");
                return;
            }
            if (e.Command == Cmd5)
            {
                SetText("5");
                return;
            }
            if (e.Command == Cmd6)
            {
                SetText("6");
                return;
            }
            if (e.Command == Cmd7)
            {
                SetText("7");
                return;
            }
            if (e.Command == Cmd8)
            {
                SetText("8");
                return;
            }
            if (e.Command == Cmd9)
            {
                SetText("9");
                return;
            }
            if (e.Command == Cmd0)
            {
                SetText("0");
                return;
            }
            if (e.Command == CmdDot)
            {
                SetText(".");
                return;
            }

            // Enter leaves the text as typed and only closes the keypad; clearing the reference
            // afterwards makes a second Enter a no-op instead of calling Close on the same object
            // again.
            if (e.Command == CmdEnter)
            {
                if (TouchScreenNumberKeyBoard._InstanceObject != null)
                {
                    TouchScreenNumberKeyBoard._InstanceObject.Close();
                    TouchScreenNumberKeyBoard._InstanceObject = null;
                }
                return;
            }

            // Clear empties the shared text but keeps the keypad open.
            if (e.Command == CmdClear)
            {
                TouchScreenNumberKeyBoard.TouchScreenText = "";
                return;
            }
        }
    }
}
