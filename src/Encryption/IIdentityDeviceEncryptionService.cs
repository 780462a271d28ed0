/*
 * String encryption contract with Encrypt and Decrypt, plus TryDecrypt, which returns a bool
 * alongside the plaintext out value.
 */
namespace Ixtetor.Galralin.IdentityDevice.Encryption
{
    public interface IIdentityDeviceEncryptionService
    {
        bool TryDecrypt(string cipherText, out string plainText);

        string Encrypt(string plainText);

        string Decrypt(string cipherText);
    }
}
