/*
 * Supplies network facts to callers. Connectivity is read from the flag kept on the window state
 * manager, and the local address comes from a DNS lookup of this machine's own host name.
 */
using ZALVALIN.POS.Windows.Services.Interfaces;
using ZALVALIN.POS.Windows.Stores;
using System.Net;
using System.Net.NetworkInformation;

namespace ZALVALIN.POS.Windows.Services
{
    public class NetworkUtility : INetworkUtility
    {
        private readonly IWindowStateManager windowStateManager;

        public NetworkUtility(IWindowStateManager windowStateManager)
        {
            this.windowStateManager = windowStateManager;
        }
        public bool GetNetworkStatus() => windowStateManager.IsConnectedToInternet;
        /// <summary>
        /// Returns the first IPv4, non-loopback address in the host entry's list order. Returns
        /// null when no entry qualifies, for example on a machine with only IPv6 or loopback
        /// addresses.
        /// </summary>
        public IPAddress GetLocalIPAddress()
        {
            IPAddress ipAddress = null;
            string hostName = Dns.GetHostName();
            IPHostEntry hostEntry = Dns.GetHostEntry(hostName);

            foreach (IPAddress address in hostEntry.AddressList)
            {
                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && !IPAddress.IsLoopback(address))
                {
                    ipAddress = address;
                    break;
                }
            }

            return ipAddress;
        }
    }
}
