/*
 * Turns text into Base64 ciphertext and back using a key string that both methods derive into a
 * TripleDES key the same way, so a value encrypted with a given key decrypts only with that same
 * key. Neither method throws: any failure inside returns an empty string instead. Both methods
 * read and write text as ASCII, so non-ASCII characters do not survive the round trip.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Configurations
    {
    /// <summary>
    /// Gives static methods to encrypt and decrypt data
    /// </summary>
    public class EnDeCrypt
        {
        public EnDeCrypt()
            {
            }

        /// <summary>
        /// Encrypts data.
        /// </summary>
        /// <param name="sOut">Data to be encrypted.</param>
        /// <param name="sKey">Key to encrypt the data.</param>
        /// <returns>Encrypted text in a string.</returns>
        public static string EncryptData (string sOut, string sKey)
            {
            string sEncodeOut = "";

            try
                {
                using (MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider())
                    {
                    // The MD5 hash is 16 bytes, which TripleDES accepts as a two-part key;
                    // DencryptData must derive the key identically or decryption fails.
                    byte[] key = MD5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(sKey));

                    using (TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider())
                        {
                        DES.Key = key;
                        // ECB with the provider's default padding: a 5-character text fills one
                        // 8-byte block, giving 12 Base64 characters, while an 8-character text
                        // needs a second, padding-only block, giving 24.
                        DES.Mode = CipherMode.ECB;

                        ICryptoTransform DESEncrypt = DES.CreateEncryptor();
                        byte[] Buffer = ASCIIEncoding.ASCII.GetBytes(sOut);

                        sEncodeOut = Convert.ToBase64String(DESEncrypt.TransformFinalBlock(Buffer, 0, Buffer.Length));
                        }
                    }
                }
            catch
                {
                // Encrypting an empty string still yields one padding block, so an empty result
                // here means the operation failed.
                sEncodeOut = "";
                }
            return sEncodeOut;
            }

        /// <summary>
        /// Decrypts data.
        /// </summary>
        /// <param name="sOut">Data to be decrypted.</param>
        /// <param name="sKey">Key to decrypt the data.</param>
        /// <returns>Decrypted text in a string.</returns>
        public static string DencryptData (string sOut, string sKey)
            {
            string sDencodeOut = "";

            try
                {
                using (MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider())
                    {
                    byte[] key = MD5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(sKey));
                    using (TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider())
                        {
                        DES.Key = key;
                        DES.Mode = CipherMode.ECB;

                        ICryptoTransform DESDencrypt = DES.CreateDecryptor();
                        // Input that is not valid Base64 throws here and ends in the empty-string
                        // result below.
                        byte[] Buffer = Convert.FromBase64String(sOut);

                        sDencodeOut = ASCIIEncoding.ASCII.GetString(DESDencrypt.TransformFinalBlock(Buffer, 0, Buffer.Length));
                        }
                    }
                }
            catch
                {
                sDencodeOut = "";
                }

            return sDencodeOut;
            }

        }
    }
