/*
 * A printer reference made of a name and an IP address string.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class printer
    {
        public string name { get; set; }
        public string ip { get; set; }
    }
}
