/*
 * Plain data holder for a named order type with a selection flag.
 */
namespace ZALVALIN.POS.Windows.Model
{
    public class OrderType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsSelected { get; set; }
    }
}
