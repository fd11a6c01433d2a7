/*
 * Checks that applications from the Uninstall keys of both hives and both views are listed once
 * each and sorted by name. System components and entries without a display name are left out.
 */
namespace CleanerPC.Tests;

public class InstalledAppsServiceTests
{
    private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

    private static void App(string hive, string view, string id, params (string Name, string Value)[] values)
    {
        foreach (var (name, value) in values) Sandbox.SetValue(hive, view, UninstallKey + @"\" + id, name, value);
    }

    [Fact]
    public void ListsVisibleAppsOnceSortedByName()
    {
        Sandbox.Reset();
        App("LocalMachine", "Registry64", "{Z}", ("DisplayName", "Zeta"), ("DisplayVersion", "1.0"), ("Publisher", "Zeta Ltd"), ("InstallLocation", "/opt/zeta"));
        App("LocalMachine", "Registry32", "{A}", ("DisplayName", "Alpha"), ("DisplayVersion", "2.0"));
        // This entry has the same name in another case and the same version as the machine entry.
        // Only one Zeta remains, and it keeps the machine entry's publisher and location.
        App("CurrentUser", "Registry64", "Zeta", ("DisplayName", "zeta"), ("DisplayVersion", "1.0"));
        App("CurrentUser", "Registry64", "Mid", ("DisplayName", "Mid"), ("DisplayVersion", "3.0"), ("Publisher", "Me"));
        App("LocalMachine", "Registry64", "{S}", ("DisplayName", "System Part"), ("SystemComponent", "1"));
        App("LocalMachine", "Registry64", "{N}", ("DisplayVersion", "9.9"));

        // A missing publisher or install location comes back as an empty string.
        Assert.Equal(new[]
        {
            new InstalledApp("Alpha", "2.0", "", ""),
            new InstalledApp("Mid", "3.0", "Me", ""),
            new InstalledApp("Zeta", "1.0", "Zeta Ltd", "/opt/zeta"),
        }, InstalledAppsService.GetInstalledApps());
    }
}
