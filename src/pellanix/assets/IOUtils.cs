/*
 * Writes a byte array to a file, creating the parent directory first when it is missing;
 * FileInfo.Create truncates any existing file at that path.
 */
using System.IO;

namespace pellanix.assets
{

    public class IOUtils
    {
        public IOUtils()
        {

        }

        public static void WriteFile(string path, byte[] data)
        {
            FileInfo fileInfo = new FileInfo(path);
            DirectoryInfo directory = fileInfo.Directory;
            if (!directory.Exists)
            {
                directory.Create();
            }
            FileStream fs = fileInfo.Create();
            fs.Write(data, 0, data.Length);
            fs.Flush();
            fs.Dispose();
        }
    }

} // namespace pellanix.assets
