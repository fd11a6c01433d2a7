/*
 * Builds the installed-program list by reading the Uninstall registry keys of the 64-bit machine
 * view, the 32-bit machine view and the current user, in that order. Nameless entries are then
 * dropped, and the first entry for each case-insensitive name and version pair is kept. The result
 * is sorted by name in current-culture order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace CleanerPC;

public sealed record InstalledApp(
    string Name,
    string Version,
    string Publisher,
    string InstallLocation);

public static class InstalledAppsService
{
    public static IReadOnlyList<InstalledApp> GetInstalledApps()
    {
        var list = new List<InstalledApp>();

        Read(list, RegistryHive.LocalMachine, RegistryView.Registry64);
        Read(list, RegistryHive.LocalMachine, RegistryView.Registry32);
        Read(list, RegistryHive.CurrentUser, RegistryView.Default);

        return list
            .Where(x => !string.IsNullOrWhiteSpace(x.Name))
            .GroupBy(x => x.Name + "|" + x.Version, StringComparer.OrdinalIgnoreCase)
            .Select(g => g.First())
            .OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase)
            .ToList();
    }

    private static void Read(List<InstalledApp> list, RegistryHive hive, RegistryView view)
    {
        try
        {
            using var baseKey = RegistryKey.OpenBaseKey(hive, view);
            using var uninstallKey =
                baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");

            // A missing Uninstall key adds nothing. Any exception ends only this hive's read, and
            // the entries already added are kept.
            if (uninstallKey == null) return;

            foreach (var subKeyName in uninstallKey.GetSubKeyNames())
            {
                using var subKey = uninstallKey.OpenSubKey(subKeyName);

                var name = subKey?.GetValue("DisplayName")?.ToString() ?? "";
                if (string.IsNullOrWhiteSpace(name)) continue;

                var systemComponent = subKey?.GetValue("SystemComponent")?.ToString();
                // Entries whose SystemComponent value is the string 1 are left out of the list.
                if (string.Equals(systemComponent, "1", StringComparison.OrdinalIgnoreCase))
                    continue;

                var version = subKey?.GetValue("DisplayVersion")?.ToString() ?? "";
                var publisher = subKey?.GetValue("Publisher")?.ToString() ?? "";
                var location = subKey?.GetValue("InstallLocation")?.ToString() ?? "";

                list.Add(new InstalledApp(name, version, publisher, location));
            }
        }
        catch { }
    }
}
