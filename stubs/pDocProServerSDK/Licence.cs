// Stand-in (stubs/): the SDK's licence-key classes, which were not shipped. The licence check
// cannot be had here, so the validation always refuses; no key passes it.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Topaz.pDocProServerSDK
{
    public class ValidateLicenseKey
    {
        private const string CIPHER_KEY = "pDoc Pro App Server licence data";

        /// <summary>Always refuses: <paramref name="result"/> is 2 (reject).</summary>
        public bool CreateAndValidateLicenseKeyDataFile(string clientIdentifier, string licenceKey, int trialPeriod, ref int result)
        {
            result = 2;
            return false;
        }

        public string EncryptData(string plainText, bool useHashing)
        {
            using (ICryptoTransform transform = CreateCipher(useHashing).CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(transform.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public string DecryptData(string cipherText, bool useHashing)
        {
            using (ICryptoTransform transform = CreateCipher(useHashing).CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        /// <param name="useHashing">true: the key is the SHA-256 of the key text; false: its first 32 bytes.</param>
        private static Aes CreateCipher(bool useHashing)
        {
            Aes aes = Aes.Create();
            byte[] keyText = Encoding.UTF8.GetBytes(CIPHER_KEY);
            aes.Key = useHashing ? SHA256.Create().ComputeHash(keyText) : keyText;
            aes.IV = new byte[16];
            return aes;
        }
    }

    public class LicenseKeyInfo
    {
        /// <summary>The trial days a key carries as its last "-" part, or 0 when it carries none.</summary>
        public int ExtractTrialPeriod(string licenceKey)
        {
            int days;
            string[] parts = (licenceKey ?? "").Split('-');
            return int.TryParse(parts[parts.Length - 1], out days) ? days : 0;
        }
    }
}
