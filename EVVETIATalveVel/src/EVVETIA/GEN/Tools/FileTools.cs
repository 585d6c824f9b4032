using System;
using System.IO;
using System.Windows.Forms;

namespace EVVETIA.GEN.Tools
{
    public static class FileTools
    {
        /// <summary>
        /// Copies the files into destDir. For a file that already exists there the user chooses
        /// to overwrite it (Yes), skip it (No) or stop copying (Cancel).
        /// </summary>
        /// <returns>False when the user cancelled, true otherwise. I/O errors are thrown.</returns>
        public static bool CopyFiles(FileInfo[] files, string destDir)
        {
            if (files == null)
                return true;

            foreach (FileInfo file in files)
            {
                if (file != null && !CopyFiles(file.FullName, destDir))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Copies one file into destDir, asking before it overwrites an existing file.
        /// </summary>
        /// <returns>False when the user cancelled, true otherwise. I/O errors are thrown.</returns>
        public static bool CopyFiles(string file, string destDir)
        {
            string sSource = Path.GetFullPath(file);
            string sDest = Path.GetFullPath(Path.Combine(destDir, Path.GetFileName(file)));

            if (File.Exists(sDest))
            {
                // A file copied onto itself is already where it should be.
                StringComparison cmp = Path.DirectorySeparatorChar == '\\' ?
                    StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                if (string.Equals(sSource, sDest, cmp))
                    return true;

                DialogResult answer = MessageBox.Show(
                    string.Format("The file '{0}' already exists in '{1}'.\nDo you want to overwrite it?",
                        Path.GetFileName(file), destDir),
                    "Copy Files", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (answer == DialogResult.Cancel)
                    return false;
                if (answer == DialogResult.No)
                    return true;
            }

            File.Copy(sSource, sDest, true);
            return true;
        }
    }
}
