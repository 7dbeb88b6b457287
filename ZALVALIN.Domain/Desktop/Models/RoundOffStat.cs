/*
 * A named round-off amount, kept in the shift-end slip's round-off list.
 */
namespace ZALVALIN.Domain.Desktop.Models
{
    public class RoundOffStat
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
    }
}
