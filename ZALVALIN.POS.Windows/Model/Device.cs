/*
 * Plain data holder for a selectable module entry, with selection and enabled flags.
 */
namespace ZALVALIN.POS.Windows.Model
{
    public class Device
    {
        public int PosModuleId { get; set; }
        public string moduleName { get; set; }
        public bool IsSelected { get; set; }
        public bool IsEnabled { get; set; }
    }
}
