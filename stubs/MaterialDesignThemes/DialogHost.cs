// Stands in for MaterialDesignThemes.Wpf.DialogHost: placed in XAML with its Identifier, and shows the dialog content
// in a plain Window per identifier, completing Show when that window closes, with the parameter given to Close.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class DialogHost : ContentControl
    {
        public static readonly DependencyProperty IdentifierProperty = DependencyProperty.Register(nameof(Identifier), typeof(object), typeof(DialogHost));

        public object Identifier
        {
            get => GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        private static readonly Dictionary<object, Window> OpenDialogs = new Dictionary<object, Window>();
        private static readonly Dictionary<object, object> Results = new Dictionary<object, object>();

        public static Task<object> Show(object content)
        {
            return Show(content, null);
        }

        /// <summary>
        /// Unlike the library, which shows content inside a loaded DialogHost whose Identifier
        /// matches and throws when none is loaded, this stub never looks for placed instances and
        /// opens a borderless window keyed by the identifier, with null mapped to the empty string.
        /// </summary>
        public static Task<object> Show(object content, object dialogIdentifier)
        {
            object key = dialogIdentifier ?? string.Empty;
            if (OpenDialogs.ContainsKey(key))
                throw new InvalidOperationException("DialogHost is already open.");
            var completion = new TaskCompletionSource<object>();
            var window = new Window
            {
                Content = content,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize
            };
            if (Application.Current?.MainWindow != null && Application.Current.MainWindow.IsLoaded)
                window.Owner = Application.Current.MainWindow;
            window.Closed += (s, e) =>
            {
                OpenDialogs.Remove(key);
                Results.Remove(key, out object result);
                completion.TrySetResult(result);
            };
            OpenDialogs[key] = window;
            window.Show();
            return completion.Task;
        }

        public static bool IsDialogOpen(object dialogIdentifier)
        {
            return OpenDialogs.ContainsKey(dialogIdentifier ?? string.Empty);
        }

        public static void Close(object dialogIdentifier)
        {
            Close(dialogIdentifier, null);
        }

        public static void Close(object dialogIdentifier, object parameter)
        {
            object key = dialogIdentifier ?? string.Empty;
            if (!OpenDialogs.TryGetValue(key, out Window window))
                throw new InvalidOperationException("DialogHost is not open.");
            Results[key] = parameter;
            window.Close();
        }
    }
}
