/*
 * Declares a lookup of the local machine's IP address.
 */
using System.Net;

namespace ZALVALIN.POS.Windows.Services.Interfaces
{
    public interface INetworkUtility
    {
        IPAddress GetLocalIPAddress();
    }
}
