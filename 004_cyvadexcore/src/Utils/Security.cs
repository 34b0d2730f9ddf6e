using System.Security.Cryptography;
using System.Text;

namespace cyvadex.core.Utils
{
    /// <summary>
    /// Password hashing as the server checks it: hex MD5 of password + salt.
    /// </summary>
    public static class Security
    {
        private const string SaltChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        public static string getSalt(int _length)
        {
            var bytes = new byte[_length];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            var sb = new StringBuilder(_length);
            foreach (byte b in bytes)
                sb.Append(SaltChars[b % SaltChars.Length]);
            return sb.ToString();
        }

        public static string getMd5Hash(string _input, Encoding _encoding)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(_encoding.GetBytes(_input)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
