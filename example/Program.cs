/*
 * Applies the saved language, then prints each fixed drive with its sizes and recycle bin total,
 * then the installed applications, then the startup entries with state, source and command; every
 * label comes from Lang.T.
 */
using CleanerPC;

// Lists the fixed drives, the installed applications and the startup entries in the saved language.
Lang.Set(AppSettingsService.Load().Language);

Console.WriteLine(Lang.T("nav.disks"));
foreach (var drive in DiskMaintenanceService.GetFixedDrives())
{
    // Each drive's recycle bin is measured and awaited in turn, so the output stays in drive
    // order.
    var recycleBin = await DiskMaintenanceService.GetRecycleBinSizeAsync(drive.RootPath);
    Console.WriteLine($"  {drive}: {Lang.T("disks.total")} {Size(drive.TotalBytes)}, {Lang.T("disks.used")} {Size(drive.UsedBytes)}, " +
        $"{Lang.T("disks.free")} {Size(drive.FreeBytes)}, {Lang.T("disks.junk.data")}: {Size(recycleBin)}");
}

Console.WriteLine(Lang.T("nav.apps"));
foreach (var app in InstalledAppsService.GetInstalledApps())
    Console.WriteLine($"  {app.Name}  {Lang.T("grid.version")} {app.Version}  {Lang.T("grid.publisher")} {app.Publisher}");

Console.WriteLine(Lang.T("nav.startup"));
foreach (var item in StartupService.GetItems())
    Console.WriteLine($"  {item.Name}  {Lang.T(item.Enabled ? "startup.enabled" : "startup.disabled")}  {Lang.T(SourceKey(item.Source))}  {item.Command}");

// Sizes of at least 1 GiB print in GB and smaller ones in MB: 3221225472 bytes gives 3.00 GB, and
// 524288000 gives 500.0 MB.
static string Size(long bytes) => bytes >= 1L << 30 ? $"{bytes / (double)(1L << 30):0.00} GB" : $"{bytes / (double)(1 << 20):0.0} MB";

// Any source other than the three listed, such as a scheduled task, gets the task label.
static string SourceKey(StartupSource source) => source switch
{
    StartupSource.RegistryCurrentUser => "startup.source.userreg",
    StartupSource.RegistryLocalMachine => "startup.source.sysreg",
    StartupSource.StartupFolder => "startup.source.folder",
    _ => "startup.source.task"
};
