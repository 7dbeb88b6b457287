namespace ZALVALIN.POS.Windows.ViewModel
{
    /// <summary>
    /// The clock-in screen host; the clock-in itself runs on the staff bank and cashier clock-in screens
    /// </summary>
    public class ClockInViewModel : BaseViewModel
    {
    }
}
