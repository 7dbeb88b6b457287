/*
 * Keeps the authenticated staff response in one settable property, null until assigned.
 */
namespace ZALVALIN.POS.Windows.Stores
{
    public class AccountStore : IAccountStore
    {        
        public Domain.Desktop.ViewModels.AuthenticateStaffResponseViewModel currentAccount { get; set; }

        public AccountStore() {  }
    }
}
