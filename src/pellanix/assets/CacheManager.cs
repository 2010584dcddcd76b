/*
 * Keeps a copy of files fetched from the network under FilePathTools.tmpPath, named by the MD5 of
 * their URL, so a later load of the same URL reads the copy.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace pellanix.assets
{
    public class CacheManager : Singleton<CacheManager>
    {
        /// <summary>
        /// The copy as a file:// URL for UnityWebRequest, or null when the URL has no copy yet.
        /// </summary>
        public string GetLocalPath(string url)
        {
            string path = GetCachePath(url);
            return File.Exists(path) ? "file://" + path : null;
        }

        public void AddCache(string url, byte[] data)
        {
            IOUtils.WriteFile(GetCachePath(url), data);
        }

        private string GetCachePath(string url)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return FilePathTools.tmpPath + "/" + sb.ToString();
            }
        }
    }
}
