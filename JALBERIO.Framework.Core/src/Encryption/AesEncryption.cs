using System;
using System.Security.Cryptography;
using System.Text;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Framework.Core.Encryption
{
    /// <summary>
    /// AES-256 (CBC, PKCS7) with key and IV derived from the key string, so the same text and key
    /// always give the same base64 result.
    /// </summary>
    public class AesEncryption : IEncryption
    {
        public string Encrypt(string plainText, string key)
        {
            if (plainText == null)
            {
                return null;
            }

            var secret = SHA256.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty));
            using (var aes = Aes.Create())
            {
                aes.Key = secret;
                aes.IV = MD5.HashData(secret);
                using (var encryptor = aes.CreateEncryptor())
                {
                    var plain = Encoding.UTF8.GetBytes(plainText);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }
    }
}
