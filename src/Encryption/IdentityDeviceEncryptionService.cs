/*
 * Encrypts and decrypts strings with AES in CBC mode with PKCS7 padding and carries ciphertext as
 * Base64. The key is the UTF-8 bytes of the configured passphrase and the IV comes from options;
 * both are fixed per options instance, so a given plaintext always encrypts to the same string.
 * The validator uses TryDecrypt to test whether a device id is such a ciphertext.
 */
using System;
using Microsoft.Extensions.Options;
using System.Security.Cryptography;
using System.Text;
using Ixtetor.Galralin.DependencyInjection;

namespace Ixtetor.Galralin.IdentityDevice.Encryption;

public class IdentityDeviceEncryptionService : IIdentityDeviceEncryptionService, ITransientDependency
{
    protected IdentityDeviceEncryptionOptions Options { get; }


    public IdentityDeviceEncryptionService(
        IOptionsMonitor<IdentityDeviceEncryptionOptions> options)
    {

        Options = options.CurrentValue;
    }

    public virtual bool TryDecrypt(string cipherText, out string plainText)
    {
        // plainText stays null on every false return.
        plainText = null;

        if (string.IsNullOrEmpty(cipherText))
        {
            return false;
        }

        // Any failure, such as input that is not Base64, a mismatched key or bad padding, is
        // caught and reported as false rather than thrown.
        try
        {
            plainText = Decrypt(cipherText);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public virtual string Encrypt(string plainText)
    {
        if (plainText == null)
        {
            return null;
        }

        var keyBytes = Encoding.UTF8.GetBytes(Options.DefaultPassPhrase);

        using (var aes = Aes.Create())
        {
            // AES accepts only 16, 24 or 32 byte keys and a 16 byte IV; option values of any other
            // length make these setters throw.
            aes.Key = keyBytes;
            aes.IV = Options.InitVectorBytes;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            using (var encryptor = aes.CreateEncryptor())
            {
                var plainBytes = Encoding.UTF8.GetBytes(plainText);
                var encryptedBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                return Convert.ToBase64String(encryptedBytes);
            }
        }
    }
    public virtual string Decrypt(string cipherText)
    {
        if (string.IsNullOrEmpty(cipherText))
        {
            return null;
        }

        var encryptedBytes = Convert.FromBase64String(cipherText);
        var keyBytes = Encoding.UTF8.GetBytes(Options.DefaultPassPhrase);

        using (var aes = Aes.Create())
        {
            aes.Key = keyBytes;
            aes.IV = Options.InitVectorBytes;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            using (var decryptor = aes.CreateDecryptor())
            {
                var decryptedBytes = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
                return Encoding.UTF8.GetString(decryptedBytes);
            }
        }
    }
}
