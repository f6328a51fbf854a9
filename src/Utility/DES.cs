/*
 * Encrypt and Decrypt build a DES instance from the key the same way, then differ only in passing
 * an encryptor or a decryptor to Transform, which pushes the whole array through it in one write.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BELDARIO.Exam.SQLServerDAL.Utility
{
    /// <summary>
    /// DES encryption of stored answers; the 8-byte key string is both the key and the IV.
    /// </summary>
    public static class DES
    {
        public static byte[] Encrypt(byte[] data, string key)
        {
            using (var des = Create(key))
            {
                return Transform(data, des.CreateEncryptor());
            }
        }

        public static byte[] Decrypt(byte[] data, string key)
        {
            using (var des = Create(key))
            {
                return Transform(data, des.CreateDecryptor());
            }
        }

        private static System.Security.Cryptography.DES Create(string key)
        {
            var des = System.Security.Cryptography.DES.Create();
            // The Key and IV setters throw unless the key encodes to exactly 8 UTF-8 bytes, so a
            // key with non-ASCII characters needs fewer than 8 characters.
            byte[] bytes = Encoding.UTF8.GetBytes(key);
            des.Key = bytes;
            des.IV = bytes;
            return des;
        }

        private static byte[] Transform(byte[] data, ICryptoTransform transform)
        {
            using (transform)
            using (var output = new MemoryStream())
            {
                // Disposing the CryptoStream flushes the final padded block, so ToArray must come
                // after this block ends.
                using (var stream = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    stream.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }
    }
}
