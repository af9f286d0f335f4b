using System;
using System.Security.Cryptography;

namespace Norvotor.Epm.Common.Configuration
{
    /// <summary>
    /// Class for Encrypting Passwords
    /// </summary>
    /// <remarks>This class encrypts and decrypts passwords using a 'secret key' that it was initiated with.
    /// The encrypted password(s) can be stored, for example in an app/web config, and decrypted when needed.
    /// </remarks>

    public class PwEncrypt
    {
        /// <summary>
        /// Changing this value makes every string encrypted earlier fail to decrypt.
        /// </summary>
        private const String SecretKey = "<secret-key>";

        /// <summary>
        /// Method to Encrypt a string
        /// </summary>
        /// <param name="strToEncrypt">The string to encrypt.</param>
        /// <returns>System.String.</returns>
        public static String Encrypt(String strToEncrypt)
        {
            try
            {
                TripleDESCryptoServiceProvider objDesCryptoProvider = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider objMdCryptoProvider = new MD5CryptoServiceProvider();
                String strSecretKey = SecretKey;
                // MD5 yields 16 bytes, a key size TripleDES accepts.
                byte[] byteHash = objMdCryptoProvider.ComputeHash(System.Text.ASCIIEncoding.ASCII.GetBytes(strSecretKey));
                objMdCryptoProvider = null;
                objDesCryptoProvider.Key = byteHash;
                // Decrypt must use the same key derivation and mode as Encrypt, or stored values
                // no longer round-trip.
                objDesCryptoProvider.Mode = CipherMode.ECB;
                // Input must be ASCII; other characters do not survive the round trip. Null input
                // throws and ends up in the catch.
                byte[] byteFromStr = System.Text.ASCIIEncoding.ASCII.GetBytes(strToEncrypt);
                // Padding rounds the output up to whole 8-byte blocks: 5 input bytes give 8 bytes,
                // which is 12 Base64 characters.
                return Convert.ToBase64String(objDesCryptoProvider.CreateEncryptor().TransformFinalBlock(byteFromStr, 0, byteFromStr.Length));
            }
            catch (Exception exc)
            {
                // Failures return text starting with "Wrong Input. " instead of throwing, so
                // callers must check for that prefix.
                return "Wrong Input. " + exc.Message;
            }
        }

        /// <summary>
        /// Method to decrypt an encrypted string
        /// </summary>
        /// <param name="strEncrypted">The string to decrypt.</param>
        /// <returns>System.String.</returns>
        public static String Decrypt(String strEncrypted)
        {
            try
            {
                TripleDESCryptoServiceProvider objDesCryptoProvider = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider objMdCryptoProvider = new MD5CryptoServiceProvider();
                String strSecretKey = SecretKey;
                byte[] byteHash = objMdCryptoProvider.ComputeHash(System.Text.ASCIIEncoding.ASCII.GetBytes(strSecretKey));
                objMdCryptoProvider = null;
                objDesCryptoProvider.Key = byteHash;
                objDesCryptoProvider.Mode = CipherMode.ECB;
                // Non-Base64 input, or data that does not decrypt with this key and padding,
                // throws here or on the next line and comes back as a "Wrong Input. " string.
                byte[] byteFromStr = Convert.FromBase64String(strEncrypted);
                String strDecrypted = System.Text.ASCIIEncoding.ASCII.GetString(objDesCryptoProvider.CreateDecryptor().TransformFinalBlock(byteFromStr, 0, byteFromStr.Length));
                objDesCryptoProvider = null;
                return strDecrypted;
            }
            catch (Exception exc)
            {
                return "Wrong Input. " + exc.Message;
            }
        }
    }
}
