/*
 * Tests listing, disabling and enabling of startup entries from three sources. These are Run
 * values in both hives and views, scheduled tasks kept as schtasks CSV rows in a file, and files
 * in the Startup folder. Run values and startup files are moved into a backup and back, while
 * tasks are switched in place. The last test checks which paths OpenLocation hands to the file
 * manager.
 */
namespace CleanerPC.Tests;

public class StartupServiceTests
{
    private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
    /// <summary>
    /// The task rows that the service lists and switches are kept in this file in the data folder,
    /// which each test rewrites.
    /// </summary>
    private static readonly string TasksFile = Path.Combine(Sandbox.Data, "schtasks.csv");

    /// <summary>
    /// Single throws unless exactly one listed item has the name, so names must be unique across
    /// all sources.
    /// </summary>
    private static StartupItem Find(string name) => StartupService.GetItems().Single(x => x.Name == name);

    // A row of schtasks' verbose CSV: cell 1 the task path, cell 8 the command, cell 11 the state,
    // cell 12 the idle time, which is "Disabled" for most tasks.
    private static string Task(string path, string command, string state, string trigger) =>
        $"\"PC\",\"{path}\",\"N/A\",\"Ready\",\"Interactive only\",\"N/A\",\"0\",\"Admin\",\"{command}\",\"N/A\",\"N/A\",\"{state}\",\"Disabled\",\"{trigger}\"";

    [Fact]
    public void GetItemsListsRunKeysOfBothHivesAndViewsWithBackups()
    {
        Sandbox.Reset();
        Sandbox.SetValue("CurrentUser", "Registry64", RunKey, "UserApp", "/opt/user/app --tray");
        // A value holding only spaces is left out of the listing.
        Sandbox.SetValue("CurrentUser", "Registry64", RunKey, "Blank", "  ");
        Sandbox.SetValue("LocalMachine", "Registry64", RunKey, "Machine64", "/opt/m64");
        Sandbox.SetValue("LocalMachine", "Registry32", RunKey, "Machine32", "/opt/m32");
        // A value in the backup key is listed as a disabled CurrentUser entry.
        Sandbox.SetValue("CurrentUser", "Registry64", @"SOFTWARE\CleanerPC\DisabledStartup", "Old", "/opt/old");

        var items = StartupService.GetItems();
        // Location names the hive and key path with Software in its usual case, though the key was
        // written as SOFTWARE.
        Assert.Contains(new StartupItem("UserApp", "/opt/user/app --tray", StartupSource.RegistryCurrentUser, @"CurrentUser\Software\Microsoft\Windows\CurrentVersion\Run", true), items);
        // The view is named as text: the test project sees both the framework's RegistryView and the stand-in's.
        var machine = items.Where(x => x.Source == StartupSource.RegistryLocalMachine).ToDictionary(x => x.Name, x => $"{x.Command}|{x.Location}|{x.Enabled}|{x.RegistryView}");
        Assert.Equal(@"/opt/m64|LocalMachine\Software\Microsoft\Windows\CurrentVersion\Run|True|Registry64", machine["Machine64"]);
        Assert.Equal(@"/opt/m32|LocalMachine\Software\Microsoft\Windows\CurrentVersion\Run|True|Registry32", machine["Machine32"]);
        Assert.Contains(new StartupItem("Old", "/opt/old", StartupSource.RegistryCurrentUser, @"CurrentUser\Software\CleanerPC\DisabledStartup", false), items);
        Assert.DoesNotContain(items, x => x.Name == "Blank");
    }

    [Fact]
    public void DisableThenEnableMovesRunValueThroughBackup()
    {
        Sandbox.Reset();
        // The backup lands in the same hive and 32-bit view as the Run value it came from.
        Sandbox.SetValue("LocalMachine", "Registry32", RunKey, "App", "/opt/app");
        var backup = Sandbox.ValuePath("LocalMachine", "Registry32", @"SOFTWARE\CleanerPC\DisabledStartup", "App");

        // Messages are compared in English, which relies on Lang.Current being en.
        Assert.Equal("Entry disabled and backed up by CleanerPC.", StartupService.Disable(Find("App")));
        var disabled = Find("App");
        Assert.False(disabled.Enabled);
        Assert.Equal("/opt/app", File.ReadAllText(backup));
        Assert.Equal("Entry is already disabled.", StartupService.Disable(disabled));
        Assert.True(File.Exists(backup));

        Assert.Equal("Startup entry restored.", StartupService.Enable(disabled));
        Assert.True(Find("App").Enabled);
        Assert.False(File.Exists(backup));
        // The stale item still points at the removed backup, so a second restore reports it
        // missing.
        Assert.Equal("Backup entry was not found.", StartupService.Enable(disabled));
    }

    [Fact]
    public void GetItemsListsLogonAndBootTasks()
    {
        Sandbox.Reset();
        // Only tasks triggered at logon or at system start are listed, so the daily task is
        // dropped.
        File.WriteAllLines(TasksFile, new[]
        {
            Task(@"\Vendor\Updater", "/opt/vendor/update", "Enabled", "At logon time"),
            Task(@"\Boot", "/opt/boot", "Disabled", "At system start up"),
            Task(@"\Daily", "/opt/daily", "Enabled", "Daily"),
        });

        var items = StartupService.GetItems().Where(x => x.Source == StartupSource.ScheduledTask).ToList();
        Assert.Equal(2, items.Count);
        Assert.Contains(new StartupItem(@"Vendor\Updater", "/opt/vendor/update", StartupSource.ScheduledTask, @"\Vendor\Updater", true), items);
        // Every row has Disabled in its idle cell, yet Updater is enabled and Boot is not, so
        // Enabled comes from the state cell alone. The name is the task path without its leading
        // backslash.
        Assert.Contains(new StartupItem("Boot", "/opt/boot", StartupSource.ScheduledTask, @"\Boot", false), items);
    }

    [Fact]
    public void DisableThenEnableSwitchesTask()
    {
        Sandbox.Reset();
        File.WriteAllLines(TasksFile, new[] { Task(@"\Vendor\Updater", "/opt/vendor/update", "Enabled", "At logon time") });

        // Disabling rewrites the task's state in the file, and Enable switches it back.
        Assert.Equal("Task disabled.", StartupService.Disable(Find(@"Vendor\Updater")));
        Assert.Contains("\"Disabled\"", File.ReadAllText(TasksFile));
        var disabled = Find(@"Vendor\Updater");
        Assert.False(disabled.Enabled);

        Assert.Equal("Task enabled.", StartupService.Enable(disabled));
        Assert.True(Find(@"Vendor\Updater").Enabled);
        // A task absent from the file yields a failure message rather than an exception.
        Assert.Equal("Could not disable task.", StartupService.Disable(new StartupItem("Ghost", "/opt/ghost", StartupSource.ScheduledTask, @"\Ghost", true)));
    }

    [Fact]
    public void DisableThenEnableMovesStartupFileThroughBackupFolder()
    {
        Sandbox.Reset();
        var startup = Directory.CreateDirectory(Path.Combine(Sandbox.Data, "Startup")).FullName;
        var file = Path.Combine(startup, "cleanerpc-test.desktop");
        File.WriteAllText(file, "x");
        // The backup file name joins the item's last field, two underscores and the file name.
        var backup = Path.Combine(Sandbox.Data, "CleanerPC", "DisabledStartup", "USER__cleanerpc-test.desktop");
        var cwd = Directory.GetCurrentDirectory();
        // On Linux the Startup folder resolves to "", so Enable restores into the current folder.
        Directory.SetCurrentDirectory(startup);
        try
        {
            Assert.Equal("Startup shortcut disabled and backed up by CleanerPC.", StartupService.Disable(new StartupItem("cleanerpc-test", file, StartupSource.StartupFolder, file, true, default, "USER")));
            Assert.False(File.Exists(file));
            var disabled = Find("cleanerpc-test");
            // The disabled item carries the backup path as its command and as its last field,
            // while Location holds USER.
            Assert.Equal(new StartupItem("cleanerpc-test", backup, StartupSource.StartupFolder, "USER", false, default, backup), disabled);
            // Another user, with a data folder of their own, does not see the backup.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Sandbox.Data, "other"));
            Assert.DoesNotContain(StartupService.GetItems(), x => x.Name == "cleanerpc-test");

            // Restoring works from the backup path held in the item, even with the data folder
            // pointed elsewhere.
            Assert.Equal("Startup shortcut restored.", StartupService.Enable(disabled));
            Assert.True(File.Exists(file));
            Assert.False(File.Exists(backup));
        }
        finally
        {
            // Both the data folder and the working folder are put back, so later tests use the
            // sandbox.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Sandbox.Data);
            Directory.SetCurrentDirectory(cwd);
        }
    }

    [Fact]
    public async Task OpenLocationSelectsTheProgramInTheFileManager()
    {
        Sandbox.Reset();
        var quoted = Path.Combine(Directory.CreateDirectory(Path.Combine(Sandbox.Data, "My App")).FullName, "app.exe");
        var plain = Path.Combine(Sandbox.Data, "tool.exe");
        var shortcut = Path.Combine(Sandbox.Data, "link.desktop");
        foreach (var path in new[] { quoted, plain, shortcut }) File.WriteAllText(path, "x");
        var log = Path.Combine(Sandbox.Data, "explorer.log");

        // A program that does not exist is not shown, so it adds no log line.
        StartupService.OpenLocation(new StartupItem("Missing", "/opt/missing.exe -a", StartupSource.RegistryCurrentUser, "", true));
        StartupService.OpenLocation(new StartupItem("Quoted", $"\"{quoted}\" /min", StartupSource.RegistryCurrentUser, "", true));
        // The argument after the space is dropped, leaving only the program path.
        StartupService.OpenLocation(new StartupItem("Plain", $"{plain} -a", StartupSource.RegistryLocalMachine, "", true));
        StartupService.OpenLocation(new StartupItem("Link", shortcut, StartupSource.StartupFolder, shortcut, true, default, "USER"));

        // explorer.exe runs on its own, so the log is awaited for a while.
        for (var i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 3); i++) await System.Threading.Tasks.Task.Delay(100);
        // The openings run independently, so both lists are sorted before comparing. The loop
        // above waits up to 100 × 100 ms = 10 s for three lines.
        Assert.Equal(new[] { quoted, plain, shortcut }.Order(), File.ReadAllLines(log).Order());
    }
}
