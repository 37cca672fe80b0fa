/*
 * Static helpers for a Windows Forms ListBox and for checking strings typed as paths. One copies
 * list items into a string array. The other three check whether a string names an existing
 * directory, is a legal file name, or is a full path built from both. The full-path check splits
 * its input and hands the parts to the other two checks. Each check returns false on bad input
 * rather than throwing.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ObsaLor
{
    public static class Util
    {
        public static string[] GetListBoxItemsAsStrings(ListBox listBox)
        {
            string[] array = new string[listBox.Items.Count];

            for (int i = 0; i < listBox.Items.Count; i++)
            {
                // The "as" cast gives null for any item that is not a string, so the array may
                // contain nulls.
                array[i] = listBox.Items[i] as string;
            }

            return (array);
        }

        public static bool IsValidPath(string path)
        {
            try
            {
                if (path == null)
                {
                    return (false);
                }

                path = path.Trim();
                if (string.IsNullOrEmpty(path))
                {
                    return (false);
                }

                // Characters the platform forbids in paths are rejected before the file system is
                // queried.
                if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    return (false);
                }

                // A well-formed path still fails unless it names an existing directory, so a file
                // path or a missing folder returns false.
                if (!Directory.Exists(path))
                {
                    //  Directory doesn't exist.
                    return (false);
                }

                return (true);
            }
            catch
            {
                // Any exception raised while checking is turned into false instead of reaching the
                // caller.
                return (false);
            }
        }

        public static bool IsValidFilename(string filename)
        {
            try
            {
                if (filename == null)
                {
                    return (false);
                }

                filename = filename.Trim();
                if (string.IsNullOrEmpty(filename))
                {
                    return (false);
                }

                // Only the name's syntax is checked; the file does not have to exist.
                if (filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    return (false);
                }
                return (true);
            }
            catch
            {
                return (false);
            }
        }

        public static bool IsValidPathAndFile(string fullPath)
        {
            try
            {
                if (fullPath == null)
                {
                    return (false);
                }

                fullPath = fullPath.Trim();
                if (string.IsNullOrEmpty(fullPath))
                {
                    return (false);
                }

                // For example, "C:\data\book.bin" splits into directory "C:\data" and file name
                // "book.bin".
                string path = Path.GetDirectoryName(fullPath);
                string filename = Path.GetFileName(fullPath);
                // For a root such as "C:\", GetDirectoryName returns null and GetFileName returns
                // an empty string, so the whole input is tested as the directory.
                if (path == null && (string.IsNullOrEmpty(filename)))
                {
                    path = fullPath;
                }

                // The directory must exist, but the file only needs a legal name, so a new output
                // file in an existing folder passes.
                return (IsValidPath(path) && Util.IsValidFilename(filename));
            }
            catch
            {
                return (false);
            }
        }
    }
}
