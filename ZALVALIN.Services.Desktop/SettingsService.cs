/*
 * Reads and writes the client settings as a JSON file in a fixed folder under the user's local
 * application data, and gives the path of the image upload folder under the app's base directory.
 * Failures are swallowed, so loading yields null and saving yields false.
 */
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Desktop.Specification;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace ZALVALIN.Services.Desktop
{
    public class SettingsService : ISettingsService
    {
        private string SettingsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelletixPos");
        public string SettingsFile => Path.Combine(SettingsFolder, "settings.json");
        /// <summary>
        /// Returns null when the file does not exist, when it cannot be read or parsed, or when it
        /// holds JSON null.
        /// </summary>
        public ClientSettings LoadSettings()
        {
            ClientSettings? clientSettings = null;
            try
            {
                if (File.Exists(SettingsFile))
                {
                    var text = File.ReadAllText(SettingsFile);
                    clientSettings = JsonConvert.DeserializeObject<ClientSettings>(text);
                }
            }
            catch
            { }
            return clientSettings;
        }
        /// <summary>
        /// Creates the settings folder first if it is missing, then overwrites the whole file with
        /// indented JSON. TypeNameHandling.All makes the JSON include type names for every object,
        /// and the method returns true only when the write completes.
        /// </summary>
        public bool SaveSettings(ClientSettings settings)
        {
            bool saved = false;
            try
            {
                if (!Directory.Exists(SettingsFolder))
                {
                    Directory.CreateDirectory(SettingsFolder);
                }
                var settingFile = JsonConvert.SerializeObject(settings, Formatting.Indented, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All
                });
                File.WriteAllText(SettingsFile, settingFile);
                saved = true;
            }
            catch { }
            return saved;
        }

        /// <summary>
        /// Cuts the working directory at the first occurrence of "bin" and keeps everything before
        /// it, so /app/bin/Debug becomes /app/. A match at position 0, or no match at all, leaves
        /// the path unchanged.
        /// </summary>
        private string GetContentRoot()
        {
            string contentRoot = Directory.GetCurrentDirectory();
            if (contentRoot.IndexOf("bin") > 0)
            {
                contentRoot = contentRoot.Substring(0, contentRoot.IndexOf("bin"));
            }
            return contentRoot;
        }

        /// <summary>
        /// Only builds the path; the folder is not created here.
        /// </summary>
        public string GetImageFolder()
        {
            return Path.Combine(AppContext.BaseDirectory, "Assets", "Upload");
        }
    }
}
