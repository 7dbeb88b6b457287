// Stands in for ZALVALIN.Licencing.Encryption of the maker's ZALVALIN.Licencing library: AES with a key
// derived from the given key (SHA-256); the random IV is written before the cipher text, all as Base64.
using System.Security.Cryptography;
using System.Text;
using ZALVALIN.Licencing.Interface;

namespace ZALVALIN.Licencing
{
    public class Encryption : IEncryption
    {
        public string Encrypt(string plainText, string key)
        {
            using var aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        public string Decrypt(string cipherText, string key)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using var aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            byte[] plain = aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16));
            return Encoding.UTF8.GetString(plain);
        }
    }
}
