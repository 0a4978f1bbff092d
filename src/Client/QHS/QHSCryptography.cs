/*
 * Turns UTF-8 text into Base64 ciphertext and back, using Rijndael in CBC mode with PKCS7 padding
 * and a 128-bit key and block. Encrypt and Decrypt build the same 16-byte array from the constant.
 * Text from one can only be read by the other while the constant and cipher settings match in
 * both.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace RENNOTIA.Client.QHS
{
    public class QHSCryptography
    {
        private const string PRIVATE_KEY = "YOUR_PRIVATE_KEY";

        /// <summary>
        /// Decrypt some text and return string.
        /// </summary>
        /// <param name="textToDecrypt">Text to decrypt.</param>
        public static string Decrypt(string textToDecrypt)
        {
            try
            {
                RijndaelManaged rijndaelCipher = new RijndaelManaged();
                rijndaelCipher.Mode = CipherMode.CBC;
                rijndaelCipher.Padding = PaddingMode.PKCS7;
                rijndaelCipher.KeySize = 128;
                rijndaelCipher.BlockSize = 128;

                // Input that is not valid Base64, or whose decrypted bytes fail the padding check,
                // throws into the catch, so callers get an empty string instead of an exception.
                byte[] encryptedData = Convert.FromBase64String(textToDecrypt);
                byte[] privateKey = Encoding.UTF8.GetBytes(PRIVATE_KEY);
                // Key bytes are copied into a fixed 16-byte buffer: longer keys are cut to their
                // first 16 bytes and shorter ones are padded with zero bytes, matching the 128-bit
                // key size.
                byte[] privateKeyBytes = new byte[16];
                int lengh = privateKey.Length;
                if (lengh > privateKeyBytes.Length)
                {
                    lengh = privateKeyBytes.Length;
                }
                Array.Copy(privateKey, privateKeyBytes, lengh);
                rijndaelCipher.Key = privateKeyBytes;
                // Encrypt sets this same IV, which Decrypt needs to recover the first block
                // correctly.
                rijndaelCipher.IV = privateKeyBytes;
                byte[] plainText = rijndaelCipher.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);

                return Encoding.UTF8.GetString(plainText);
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Encrypt some text and return it as a Base64 string.
        /// </summary>
        /// <param name="textToEncrypt">Text to encrypt.</param>
        public static string Encrypt(string textToEncrypt)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Mode = CipherMode.CBC;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.KeySize = 128;
            rijndaelCipher.BlockSize = 128;
            byte[] privateKeyBytes = Encoding.UTF8.GetBytes(PRIVATE_KEY);
            byte[] privateKeyNormalize = new byte[16];
            int lengh = privateKeyBytes.Length;
            if (lengh > privateKeyNormalize.Length)
            {
                lengh = privateKeyNormalize.Length;
            }
            Array.Copy(privateKeyBytes, privateKeyNormalize, lengh);
            rijndaelCipher.Key = privateKeyNormalize;
            rijndaelCipher.IV = privateKeyNormalize;
            // Unlike Decrypt, failures here reach the caller; a null textToEncrypt throws from
            // GetBytes.
            ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
            byte[] plainText = Encoding.UTF8.GetBytes(textToEncrypt);
            return Convert.ToBase64String(transform.TransformFinalBlock(plainText, 0, plainText.Length));
        }
    }
}
