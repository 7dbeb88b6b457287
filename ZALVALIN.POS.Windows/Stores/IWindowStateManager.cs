/*
 * Declares the shared window-level state that views and commands bind to. This covers window state
 * and border, the spinner, dialogs addressed by string identifier, print and sync flags,
 * connectivity, station and store names, auto-logout scheduling, sync notifications and message
 * boxes. Most settable values have a parameterless change event.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace ZALVALIN.POS.Windows.Stores
{
    public interface IWindowStateManager
    {
        int AutoLogoutSeconds { get; }
        string GetImageFolder();
        event Action WindowStateChanged;
        WindowState WindowState { get; set; }
        Thickness WindowBorderThickness { get; set; }
        event Action DailogStateChanged;
        bool showDialog { get; set; }
        void ShowSpinner();
        void HideSpinner();
        /// <summary>
        /// ShowDialog and HideDialog take the same identifier. Commands here use "dialogData" for
        /// the data dialog.
        /// </summary>
        void ShowDialog(UserControl view, string Identifier);
        void HideDialog(string Identifier);
        event Action DataDialogStateChanged;
        bool showDataDialog { get; set; }
        event Action CloseOnClickAwayDataDialogChanged;
        bool CloseOnClickAwayDataDialog { get; set; }
        event Action OrderNotPrintChanged;
        bool OrderNotPrint { get; set; }
        event Action OrderNotSyncChanged;
        bool OrderNotSync { get; set; }
        event Action StationNameChanged;
        bool IsConnectedToInternet { get; set; }
        string StationName { get; set; }
        event Action StoreNameChanged;
        string StoreName { get; set; }
        void ScheduleShowAutoLogout();
        void UnScheduleShowAutoLogout();
        /// <summary>
        /// Takes the logout routine as an async delegate, which CancelAutoLogout can call off.
        /// </summary>
        void ScheduleAutoLogout(Func<Task> AutoLogout);
        void CancelAutoLogout();
        void ScheduleSyncDataNotification();
        void CancelSyncDataNotification();
        event Action SyncDataNotificationChanged;
        bool IsSyncDataNotification { get; }
        event Action ShowMessageBoxChanged;
        bool ShowMessageBox { get; set; }
    }
}
