/*
 * Hashes a string with MD5 and returns the digest as 32 lowercase hex characters, creating the
 * hash provider on the first call and reusing it afterwards.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace VersionChecking
{
    class Class_MD5
    {
        private MD5CryptoServiceProvider s_md5 = null;
        public string MD5(string _Source)
        {
            if (s_md5 == null)
                s_md5 = new MD5CryptoServiceProvider();

            byte[] bytes = Encoding.Default.GetBytes(_Source);
            byte[] getHash = s_md5.ComputeHash(bytes);
            return BitConverter.ToString(getHash).Replace("-", "").ToLower();
        }     
    }
}
