/*
 * Supplies one shared MD5 instance and the salt used by the activation-key derivation here and by
 * the checksum helpers in subclasses.
 */
using System;
using System.Security.Cryptography;

namespace CashFlowPlanner.App
{
    public class CYRIDORHasher
    {
        protected const string HASH_SALT = "HASH_SALT_PLACEHOLDER";

        protected static MD5CryptoServiceProvider s_hasher = new MD5CryptoServiceProvider();

        public static string GetActivationKeyFromUnhash(string unhashString)
        {
            byte[] hash = s_hasher.ComputeHash(
                System.Text.Encoding.Default.GetBytes(unhashString + HASH_SALT));

            // for compatibility with .net core
            string str = BitConverter.ToString(hash).Replace("-", "").ToUpper();

            // Keeps 16 of the 32 hex digits. Dashes go in from the right so earlier positions
            // don't shift: 0123456789ABCDEF becomes 0123-4567-89AB-CDEF.
            str = str.Substring(0, 16);
            str = str.Insert(12, "-").Insert(8, "-").Insert(4, "-");

            return str;
        }
    }
}
