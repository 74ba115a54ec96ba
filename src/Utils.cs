using System.IO;

namespace TeldaLin
{
    public static class Utils
    {
        /// <summary>
        /// Creates target, copies every file of source into it, and copies each subfolder the
        /// same way.
        /// </summary>
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);
            foreach (FileInfo fi in source.GetFiles())
            {
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }
            foreach (DirectoryInfo subDir in source.GetDirectories())
            {
                CopyAll(subDir, target.CreateSubdirectory(subDir.Name));
            }
        }
    }
}
