/*
 * Loads and saves the per-user settings as indented JSON under the local application data folder,
 * falling back to the older CleanPC folder when the current file is missing. Load reads the file
 * and copies legacy settings to the new location. It then applies a language set by the installer
 * in the registry and deletes that registry value, so a later Load keeps the user's own choice.
 * Read and write failures are swallowed and replaced by defaults, so Load returns a usable object
 * even when files or the registry fail.
 */
using Microsoft.Win32;
using System.IO;
using System.Text.Json;

namespace CleanerPC;

public static class AppSettingsService
{
    private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CleanerPC");
    private static readonly string FilePath = Path.Combine(Folder, "settings.json");
    private static readonly string LegacyFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CleanPC");
    private static readonly string LegacyFilePath = Path.Combine(LegacyFolder, "settings.json");

    public static AppSettings Load()
    {
        AppSettings settings;
        try
        {
            // Uses the current file first; the legacy path is chosen only when the current one is
            // missing, and defaults are used when neither exists.
            var source = File.Exists(FilePath) ? FilePath : LegacyFilePath;
            settings = File.Exists(source)
                ? JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(source)) ?? new AppSettings()
                : new AppSettings();
            // Writes the legacy content to the new path so later loads stop reading the old
            // folder; the old file is left in place.
            if (!File.Exists(FilePath) && File.Exists(LegacyFilePath))
            {
                Save(settings);
            }
        }
        catch
        {
            settings = new AppSettings();
        }

        // Runs even when file loading failed, so the installer's language overrides the stored
        // one; for example, a registry value "Ukrainian" becomes "uk" and is saved at once.
        var installerLanguage = ConsumeInstallerLanguage();
        if (!string.IsNullOrWhiteSpace(installerLanguage))
        {
            settings.Language = NormalizeLanguage(installerLanguage);
            Save(settings);
        }

        settings.Language = NormalizeLanguage(settings.Language);
        return settings;
    }

    public static void Save(AppSettings settings)
    {
        try
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(settings, new JsonSerializerOptions { WriteIndented = true }));
        }
        catch
        {
            // An unwritable settings file should not block cleaning or updates.
        }
    }

    private static string NormalizeLanguage(string value)
    {
        // Any unknown, empty or null value maps to "en"; for example, " RU " is trimmed and
        // lowercased to "ru".
        return value?.Trim().ToLowerInvariant() switch
        {
            "uk" or "ukrainian" => "uk",
            "ru" or "russian" => "ru",
            _ => "en"
        };
    }

    private static string ConsumeInstallerLanguage()
    {
        // Machine-wide keys are checked before per-user ones, and the current subkey before the
        // legacy one, all in the 64-bit registry view; the first non-blank value wins.
        foreach (var hive in new[] { RegistryHive.LocalMachine, RegistryHive.CurrentUser })
        {
            try
            {
                using var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
                foreach (var subKey in new[] { @"SOFTWARE\CleanerPC", @"SOFTWARE\CleanPC" })
                {
                    using var key = baseKey.OpenSubKey(subKey, writable: false);
                    var value = key?.GetValue("InstallerLanguage")?.ToString();
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // The key is reopened for writing to delete the value; without write access
                        // that fails and the value is still used.
                        try { using var writableKey = baseKey.OpenSubKey(subKey, writable: true); writableKey?.DeleteValue("InstallerLanguage", false); } catch { }
                        return value;
                    }
                }
            }
            catch
            {
                // Ignore missing or unreadable installer registry values.
            }
        }

        return null;
    }
}
