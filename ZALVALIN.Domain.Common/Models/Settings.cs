/*
 * A single name and value pair of strings.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class Settings
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
