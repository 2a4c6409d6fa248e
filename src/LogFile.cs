using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace App
{
    internal enum LogFlags
    {
        License
    }

    /// <summary>
    /// The program's log, one line per entry, in the user's application-data folder.
    /// </summary>
    internal static class LogFile
    {
        internal static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName, "log.txt"); }
        }

        /// <summary>
        /// Appends the time, flag, window handle and text as one line.
        /// </summary>
        internal static void AppendLog(IntPtr handle, LogFlags flag, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.AppendAllText(FilePath, string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}{4}", DateTime.Now, flag, handle, text, Environment.NewLine));
        }
    }
}
