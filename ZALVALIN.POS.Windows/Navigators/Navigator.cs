/*
 * Holds the three view model slots the window binds to: a main view, a child view and a dialog.
 * Each slot raises its own change event after every assignment. Setting the main or child slot
 * disposes the view model it replaces before storing the new one, so a view model must not be used
 * again after navigating away from it.
 */
using ZALVALIN.POS.Windows.ViewModel;
using System;

namespace ZALVALIN.POS.Windows.Navigators
{
    public class Navigator : INavigator
    {
        public event Action? CurrentViewModelChanged;
        public BaseViewModel CurrentViewModel
        {
            get => _CurrentViewModel;
            set
            {
                _CurrentViewModel?.Dispose();
                _CurrentViewModel = value;
                OnCurrentViewModelChanged();
            }
        }
        private BaseViewModel? _CurrentViewModel;
        private void OnCurrentViewModelChanged()
        {
            CurrentViewModelChanged?.Invoke();
        }

        public event Action? CurrentChildViewModelChanged;
        public BaseViewModel CurrentChildViewModel
        {
            get => _CurrentChildViewModel;
            set
            {
                _CurrentChildViewModel?.Dispose();
                _CurrentChildViewModel = value;
                OnCurrentChildViewModelChanged();
            }
        }
        private BaseViewModel? _CurrentChildViewModel;
        private void OnCurrentChildViewModelChanged()
        {
            CurrentChildViewModelChanged?.Invoke();
        }

        public event Action? DialogViewModelChanged;
        /// <summary>
        /// Unlike the two slots above, the replaced dialog view model is not disposed, and the
        /// change event fires on every assignment.
        /// </summary>
        public BaseViewModel DialogViewModel
        {
            get => _DialogViewModel;
            set
            {
                _DialogViewModel = value;
                OnDialogViewModelChanged();
            }
        }
        private BaseViewModel _DialogViewModel;
        private void OnDialogViewModelChanged()
        {
            DialogViewModelChanged?.Invoke();
        }

    }
}
