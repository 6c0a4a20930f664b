using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Reason.rsEngine
{
    /// <summary>
    /// The engine's reversible encoding of the text it stores or sends: AES over UTF-8, written as Base64.
    /// </summary>
    internal static partial class StringCrypt
    {
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("rsEngine.StringCrypt");

        /// <summary>Encrypts text; with compress set, the text is deflated first.</summary>
        internal static string e(string text, bool compress)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            if (compress)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (var deflate = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Compress))
                        deflate.Write(data, 0, data.Length);
                    data = ms.ToArray();
                }
            }
            using (Aes aes = create())
            using (ICryptoTransform enc = aes.CreateEncryptor())
                return (compress ? "z" : "p") + Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>Reverses e.</summary>
        internal static string d(string text)
        {
            byte[] cipher = Convert.FromBase64String(text.Substring(1));
            byte[] data;
            using (Aes aes = create())
            using (ICryptoTransform dec = aes.CreateDecryptor())
                data = dec.TransformFinalBlock(cipher, 0, cipher.Length);
            if (text[0] == 'z')
            {
                using (MemoryStream output = new MemoryStream())
                {
                    using (var inflate = new System.IO.Compression.DeflateStream(new MemoryStream(data), System.IO.Compression.CompressionMode.Decompress))
                        inflate.CopyTo(output);
                    data = output.ToArray();
                }
            }
            return Encoding.UTF8.GetString(data);
        }

        private static Aes create()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(Manager.Product, salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }
    }
}
