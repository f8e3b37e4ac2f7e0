/*
 * Hashes text's UTF-8 bytes with SHA-1 and returns the 20-byte digest as 40 uppercase hex
 * characters, with the dashes of BitConverter's "AB-CD" form removed.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CLEAR.admin
{
    public class sha1
    {
        public static string Hash(string text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }
    }
}
