/*
 * Path helpers: '/' as the only separator, a bundle's name relative to the bundle root, and the
 * folder of a file made before the file is written.
 */
using System.IO;

namespace pellanix
{
    public static class PathUtils
    {
        public static string NormalizePath(string path)
        {
            return path.Replace('\\', '/');
        }

        // "<root>/scenes/main" -> "scenes/main"
        public static string GetAssetBundleNameWithPath(string path, string root)
        {
            path = NormalizePath(path);
            root = NormalizePath(root).TrimEnd('/');
            if (path.StartsWith(root + "/"))
            {
                path = path.Substring(root.Length + 1);
            }
            return path;
        }

        public static void CreateFolderByFilePath(string filePath)
        {
            string folder = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
    }
}
