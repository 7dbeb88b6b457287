// Stands in for ZALVALIN.Licencing.Interface.IHardwareInfo of the maker's ZALVALIN.Licencing library.
namespace ZALVALIN.Licencing.Interface
{
    public interface IHardwareInfo
    {
        string GenerateUID(string appName);
    }
}
