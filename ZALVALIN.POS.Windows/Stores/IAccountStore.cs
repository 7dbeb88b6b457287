/*
 * Holds the authenticated staff response as a settable current account.
 */
namespace ZALVALIN.POS.Windows.Stores
{
    public interface IAccountStore
    {
        Domain.Desktop.ViewModels.AuthenticateStaffResponseViewModel currentAccount { get; set; }
    }
}
