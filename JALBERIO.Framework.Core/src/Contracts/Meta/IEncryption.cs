/*
 * Contract that turns plain text and a key into an encrypted string.
 */
namespace JALBERIO.Framework.Core.Contracts.Meta
{
    public interface IEncryption
    {
        string Encrypt(string plainText, string key);
    }
}
