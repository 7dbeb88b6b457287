// Stands in for ZALVALIN.Licencing.HardwareInfo of the maker's ZALVALIN.Licencing library: the id of this
// machine for an application, a SHA-256 of the application name, the machine name and the MAC addresses.
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using ZALVALIN.Licencing.Interface;

namespace ZALVALIN.Licencing
{
    public class HardwareInfo : IHardwareInfo
    {
        public string GenerateUID(string appName)
        {
            var macAddresses = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(mac => !string.IsNullOrEmpty(mac))
                .OrderBy(mac => mac, StringComparer.Ordinal);
            string source = string.Join("|", new[] { appName, Environment.MachineName }.Concat(macAddresses));
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(source)));
        }
    }
}
