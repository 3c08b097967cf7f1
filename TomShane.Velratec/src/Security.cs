/*
 * Turns strings into hashes: a 64-bit polynomial hash, a hyphen-grouped hex key built from that
 * hash, and an uppercase hex SHA-256 digest.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace TomShane.Velratec
{
    internal static class Security
    {
        public static long Hash(string text)
        {
            long hash = (long)1125899906842597L;
            int len = text.Length;

            // Each character folds in as hash*31 + char; long arithmetic wraps on overflow in the
            // default unchecked context, so long inputs still give a value.
            for (int i = 0; i < len; i++)
            {
                hash = (hash * 31) + (long)(text[i]);
            }

            return hash;
        }

        public static string GenerateKey(string text)
        {
            // The text is lower-cased first, so keys ignore case; X16 always yields 16 hex digits,
            // since negative hashes print as their two's-complement bits.
            string val = string.Format("{0:X16}", Hash(text.ToLower()));

            StringBuilder result = new StringBuilder(val.Length);
            for (int i = 0; i < val.Length; i++)
            {
                result.Append(val[i]);
                // A hyphen follows every fourth character except the last, giving four groups in
                // the form XXXX-XXXX-XXXX-XXXX.
                if (((i + 1) % 4 == 0) && (i < val.Length - 1))
                {
                    result.Append("-");
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns 64 uppercase hex characters, two per digest byte of the UTF-8 text.
        /// </summary>
        public static string HashSha256(string text)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] textBytes = encoding.GetBytes(text);
            SHA256Managed sha2 = new SHA256Managed();
            byte[] hashBytes = sha2.ComputeHash(textBytes);

            string hash = string.Empty;
            foreach (byte x in hashBytes)
                hash += String.Format("{0:X2}", x);

            return hash; 
        }
    }
}
