/*
 * Wraps a few file-system calls: listing a folder's files, deleting a file, and copying a file
 * into a folder that is created on demand.
 */
using System.IO;

namespace CommonProcessLib.Control.Operation
{
    /// <summary>
    /// ファイル操作
    /// </summary>
    public static class FileOperation
    {
        /// <summary>
        /// フォルダ内のファイル（フォルダがなければ null）
        /// </summary>
        public static string[] GetFiles(string folder)
        {
            // Null means the folder is missing, while an empty array means the folder exists but
            // holds no files.
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : null;
        }

        public static void Delete(string file)
        {
            File.Delete(file);
        }

        /// <summary>
        /// source を folder + fileName にコピーします。フォルダがなければ作成します。
        /// </summary>
        public static void Copy(string source, string folder, string fileName, bool overwrite)
        {
            Directory.CreateDirectory(folder);
            // The path is a plain concatenation, so folder must end with a separator; "out" plus
            // "a.xls" gives "outa.xls".
            File.Copy(source, folder + fileName, overwrite);
        }
    }
}
