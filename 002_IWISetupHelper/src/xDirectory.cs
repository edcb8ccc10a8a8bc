using System;
using System.IO;

namespace IWISetupHelper
{
    /// <summary>
    /// xDirectory copies whole folders for the setup custom actions
    /// </summary>
    class xDirectory
    {
        /// <summary>
        /// Copies a folder with all its files and subfolders to target, creating the folders that
        /// are missing and overwriting files that are there.
        /// </summary>
        /// <param name="source">folder to copy</param>
        /// <param name="target">folder to copy into</param>
        public static void Copy(string source, string target)
        {
            Directory.CreateDirectory(target);

            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }

            foreach (string dir in Directory.GetDirectories(source))
            {
                Copy(dir, Path.Combine(target, Path.GetFileName(dir)));
            }
        }
    }
}
