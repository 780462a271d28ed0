/*
 * Holds the passphrase whose UTF-8 bytes form the AES key, and the IV bytes. Configuration in the
 * module overwrites the defaults set in the constructor.
 */
using System.Text;

namespace Ixtetor.Galralin.IdentityDevice.Encryption;

public class IdentityDeviceEncryptionOptions
{
    public string DefaultPassPhrase { get; set; }
    public byte[] InitVectorBytes { get; set; }
    public IdentityDeviceEncryptionOptions()
    {
        DefaultPassPhrase = "PLACEHOLDER_PASS_PHRASE_32CHARS_";
        InitVectorBytes = Encoding.UTF8.GetBytes("PLACEHOLDER_IV16");
    }
}
