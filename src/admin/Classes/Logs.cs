/*
 * Appends one timestamped line per call to log.txt in the program's base directory.
 */
using System;
using System.IO;

namespace CLEAR.admin
{
    public class Logs
    {
        public static string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");

        public static void Write(string source, string text, string level, string stackTrace)
        {
            // A null argument interpolates as an empty string, so a missing text or stack trace
            // leaves a gap and does not throw.
            File.AppendAllText(path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {source}: {text} {stackTrace}{Environment.NewLine}");
        }
    }
}
