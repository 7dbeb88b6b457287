/*
 * Pairs a file name with a web URL for that file.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class FileResult
    {
        public string fileName { get; set; }
        public string fileWebUrl { get; set; }
    }
}
