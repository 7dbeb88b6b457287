using System.IO;

namespace ZALVALIN.Services.Common
{
    /// <summary>
    /// Base of the mail templates: reads the template's html from the Templates folder beside the program
    /// </summary>
    public abstract class TemplateService
    {
        private readonly string templateName;

        protected TemplateService(string templateName)
        {
            this.templateName = templateName;
        }

        protected string ReadTemplate()
        {
            // The path is resolved from the program's base directory, not the working directory.
            // The file is read again on every call.
            string path = Path.Combine(AppContext.BaseDirectory, "Templates", templateName);
            // A missing template gives null rather than an exception, so every caller has to
            // handle null.
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
