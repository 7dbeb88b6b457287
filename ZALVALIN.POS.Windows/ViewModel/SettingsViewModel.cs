namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The settings drawer of the main master view (Model.Settings holds no settings yet)
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
    }
}
