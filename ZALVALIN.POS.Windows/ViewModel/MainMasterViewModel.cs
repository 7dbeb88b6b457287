/*
 * Backs a window with two drawers and a main content area. Three relay commands drive it: ShowMenu
 * puts a new MenuView in the left drawer and opens it, ShowSettings puts a new SettingsView bound
 * to a fresh SettingsViewModel in the right drawer and opens it, and Close ends the process. The
 * drawer content setters notify only when the reference changes, while the shown flags and
 * SelectedViewModel notify on every set. The constructor also replaces the static Settings shared
 * by all instances.
 */
using ZALVALIN.POS.Windows.Commands;
using ZALVALIN.POS.Windows.Model;
using ZALVALIN.POS.Windows.View;
using ZALVALIN.POS.Windows.ViewModel;
using System;
using System.Windows;

namespace ZALVALIN.POS.Windows.ViewModel
{
    class MainMasterViewModel:BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Static, so every instance shares one Settings object, and each constructor call replaces
        /// it.
        /// </summary>
        public static Settings Settings { get; set; }

         object _leftDrawerContent;
        object _rightDrawerContent;
        bool _leftDrawerShown;
        bool _rightDrawerShown;
        object _selectedViewModel;
        #endregion
        #region Properties

        public bool LeftDrawerShown
        {
            get
            {
                return _leftDrawerShown;
            }
            set
            {
                _leftDrawerShown = value;
                NotifyPropertyChanged(nameof(LeftDrawerShown));
            }
        }
        public object LeftDrawerContent
        {
            get
            {
                return _leftDrawerContent;
            }
            set
            {
                // Compares references, so assigning the same object again raises no notification;
                // each ShowMenu call builds a new view and therefore always notifies.
                if (_leftDrawerContent != value)
                {
                    _leftDrawerContent = value;
                    NotifyPropertyChanged(nameof(LeftDrawerContent));
                }
            }
        }
        public bool RightDrawerShown
        {
            get
            {
                return _rightDrawerShown;
            }
            set
            {
                _rightDrawerShown = value;
                NotifyPropertyChanged(nameof(RightDrawerShown));
            }
        }
        public object RightDrawerContent
        {
            get
            {
                return _rightDrawerContent;
            }
            set
            {
                if (_rightDrawerContent != value)
                {
                    _rightDrawerContent = value;
                    NotifyPropertyChanged(nameof(RightDrawerContent));
                }
            }
        }
        public object SelectedViewModel
        {
            get
            {
                return _selectedViewModel;
            }
            set
            {
                _selectedViewModel = value;
                NotifyPropertyChanged(nameof(SelectedViewModel));
            }
        }
        #endregion
        #region Command Bindings

        public RelayCommand ShowSettingsCommand { get; private set; }
        public RelayCommand ShowMenuCommand { get; private set; }
        public RelayCommand CloseCommand { get; private set; }
        #endregion

        #region Constructor
        public MainMasterViewModel()
        {
            ShowSettingsCommand = new RelayCommand(ShowSettings);
            ShowMenuCommand = new RelayCommand(ShowMenu);
            CloseCommand = new RelayCommand(Close);

            // Overwrites any Settings left by an earlier instance.
            Settings = new Settings();

            // The main content starts as a new OrderOldView instance.
            SelectedViewModel = new OrderOldView();
        }
        #endregion

        #region Command Methods
        private void Close(object o)
        {
            // Environment.Exit ends the process at once with exit code 0, without going through
            // any window close handling.
            System.Environment.Exit(0);
        }
        private void ShowMenu(object o)
        {
            // Builds a new MenuView on every call instead of reusing the earlier one, then opens
            // the drawer.
            LeftDrawerContent = new MenuView();
            LeftDrawerShown = true;
        }
        private void ShowSettings(object o)
        {
            // Each call pairs a new SettingsView with a new SettingsViewModel, so the settings
            // drawer does not keep state from an earlier opening.
            RightDrawerContent = new SettingsView { DataContext = new SettingsViewModel() };
            RightDrawerShown = true;
        }
        #endregion

    }
}
