// Stand-in for EncryptDecrypt of the maker's shared library CommonClass, which can't be had here.
// Deterministic AES-256-CBC keyed by the key string, with an HMAC-SHA256 tag: the same text and key
// always give the same Base64 output, and a text that Encrypt did not make with that key throws.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CommonClass
{
    public static class EncryptDecrypt
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("CommonClass.EncryptDecrypt");

        public static string Encrypt(string text, string key)
        {
            byte[] encKey, macKey, iv;
            DeriveKeys(key, out encKey, out macKey, out iv);
            byte[] cipher;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(encKey, iv))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            }
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                return Convert.ToBase64String(cipher.Concat(hmac.ComputeHash(cipher)).ToArray());
            }
        }

        public static string Decrypt(string text, string key)
        {
            byte[] encKey, macKey, iv;
            DeriveKeys(key, out encKey, out macKey, out iv);
            byte[] data = Convert.FromBase64String(text);
            if (data.Length < 48)
                throw new CryptographicException("The text was not encrypted with this key.");
            byte[] cipher = data.Take(data.Length - 32).ToArray();
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                if (!hmac.ComputeHash(cipher).SequenceEqual(data.Skip(data.Length - 32)))
                    throw new CryptographicException("The text was not encrypted with this key.");
            }
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(encKey, iv))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static void DeriveKeys(string key, out byte[] encKey, out byte[] macKey, out byte[] iv)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, Salt, 1000))
            {
                encKey = derive.GetBytes(32);
                macKey = derive.GetBytes(32);
                iv = derive.GetBytes(16);
            }
        }
    }
}
