/*
 * One image entry: the owning entity name, a URL and a file name.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class ImageDownload
    {
        public string entity { get; set; }
        public string url { get; set; }
        public string fileName { get; set; }
    }
}
