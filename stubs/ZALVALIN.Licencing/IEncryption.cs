// Stands in for ZALVALIN.Licencing.Interface.IEncryption of the maker's ZALVALIN.Licencing library.
namespace ZALVALIN.Licencing.Interface
{
    public interface IEncryption
    {
        string Encrypt(string plainText, string key);
        string Decrypt(string cipherText, string key);
    }
}
