using System.IO;
using System.Security.Cryptography;
using System.Text;
using cyvadex.core.Utils;

namespace CYVADEX.App
{
    /// <summary>
    /// MD5 checksums as lower-case hex: of a text (UTF-8) and of a file, as the update files and
    /// the settings' link hash are checked.
    /// </summary>
    public class HashAlgs
    {
        public static string CalculateMD5Hash(string _sText)
        {
            return Security.getMd5Hash(_sText ?? "", Encoding.UTF8);
        }

        public string GetStringHexHashForFile(string _sPath)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(_sPath))
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(stream))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
