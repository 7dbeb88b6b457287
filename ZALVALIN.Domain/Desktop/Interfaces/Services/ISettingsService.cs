/*
 * Declares loading and saving of ClientSettings. SettingsFile and GetImageFolder return strings,
 * and SaveSettings returns a bool.
 */
using ZALVALIN.Domain.Desktop.Models;

namespace ZALVALIN.Domain.Desktop.Interfaces.Services
{
    public interface ISettingsService
    {
        public string SettingsFile { get; }

        ClientSettings LoadSettings();

        bool SaveSettings(ClientSettings settings);

        string GetImageFolder();
    }
}
