/*
 * Provides a drive-thru order store that adds nothing beyond the shared order store.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;

namespace ZALVALIN.POS.Windows.Stores
{
    public class DriveThruOrderStore : OrderStore, IDriveThruOrderStore
    {
        public DriveThruOrderStore(IAppStateManager appStateManager, IHelperService helperService) : base(appStateManager, helperService)
        {
        }
    }
}
