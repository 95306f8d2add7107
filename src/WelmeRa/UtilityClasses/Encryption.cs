/*
 * Turns text into one URL-safe string by AES encryption, using a process-wide key and a new IV on
 * each call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WelmeRa.UtilityClasses
{
    /// <summary>Seals a session for the web site: AES with the key the site shares, fresh IV in front, URL-safe Base64.</summary>
    public class Encryption
    {
        /// <summary>
        /// SHA-256 yields 32 bytes, so AES runs with a 256-bit key. It is computed once per
        /// process.
        /// </summary>
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("WelmeRa session key"));

        public string Encrypt(string PlainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var bytes = Encoding.UTF8.GetBytes(PlainText);
                        crypto.Write(bytes, 0, bytes.Length);
                    }
                    // The '=' padding is stripped and '+' and '/' become '-' and '_'. A reader
                    // must reverse both and re-pad to a multiple of four before decoding.
                    return Convert.ToBase64String(output.ToArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                }
            }
        }
    }
}
