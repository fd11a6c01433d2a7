/*
 * Appends one crash record to a fixed log file under the user's local application data folder.
 * Each record has a separator line, UTC and local times, the source label, product version, OS
 * details, and the exception text when one is given.
 */
using System;
using System.IO;
using System.Text;

namespace CleanerPC;

internal static class CrashLogger
{
    private static readonly string LogFolder =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CleanerPC", "logs");

    public static string StartupLogPath => Path.Combine(LogFolder, "startup-crash.log");

    public static void Write(string source, Exception? ex)
    {
        try
        {
            // This creates the folder on first use, so the append below can succeed; it does
            // nothing if the folder already exists.
            Directory.CreateDirectory(LogFolder);
            StringBuilder sb = new();
            sb.AppendLine(new string('=', 80));
            sb.AppendLine($"UTC: {DateTime.UtcNow:O}");
            sb.AppendLine($"Local: {DateTime.Now:O}");
            sb.AppendLine($"Source: {source}");
            sb.AppendLine($"{AppConfig.ProductName}: {AppConfig.Version}");
            sb.AppendLine($"OS: {Environment.OSVersion}");
            sb.AppendLine($"64-bit OS: {Environment.Is64BitOperatingSystem}");
            sb.AppendLine($"64-bit process: {Environment.Is64BitProcess}");
            if (ex != null)
            {
                sb.AppendLine(ex.ToString());
            }

            // Records accumulate across calls because the file is appended to. Any exception is
            // caught and dropped, so Write never throws to its caller.
            File.AppendAllText(StartupLogPath, sb.ToString(), Encoding.UTF8);
        }
        catch { }
    }
}
