/*
 * Lists, disables and re-enables programs that start with Windows from four places: the Run
 * registry keys, the user and common Startup folders, and scheduled tasks with a logon or
 * system-start trigger. GetItems merges every source into one list, and Enable and Disable
 * dispatch on each StartupItem's Source. Disabling a registry value or a startup file moves it
 * into a CleanerPC backup location, and the readers list those backups as disabled items. The
 * Location and BackupPath fields therefore carry different data for each source, and the readers
 * and the enable and disable methods must agree on it. Read errors are swallowed, so a failing
 * source only leaves its items out.
 */
using Microsoft.Win32;
using System.Diagnostics;
using System.Text.Json;

namespace CleanerPC;

/// <summary>
/// Where an entry was found; Enable and Disable branch on this value.
/// </summary>
public enum StartupSource
{
    RegistryCurrentUser,
    RegistryLocalMachine,
    StartupFolder,
    ScheduledTask
}

/// <summary>
/// RegistryView is the view a registry entry was read from; BackupPath holds a file item's scope
/// tag or backup file.
/// </summary>
public sealed record StartupItem(
    string Name,
    string Command,
    StartupSource Source,
    string Location,
    bool Enabled,
    RegistryView RegistryView = RegistryView.Default,
    string? BackupPath = null);

/// <summary>
/// Holds no state; every call reads the registry, the file system or schtasks afresh, so a list
/// from GetItems can go stale after any change.
/// </summary>
public static class StartupService
{
    private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
    /// <summary>
    /// Disabled registry values are kept under this key in the same hive and view they came from,
    /// so ReadRegistry can list them and EnableRegistry can move them back.
    /// </summary>
    private const string DisabledKey = @"Software\CleanerPC\DisabledStartup";

    public static IReadOnlyList<StartupItem> GetItems()
    {
        // Each reader appends to this list and catches its own errors, so one failing source does
        // not stop the others.
        var result = new List<StartupItem>();
        ReadRegistry(result, RegistryHive.CurrentUser, RegistryView.Default, StartupSource.RegistryCurrentUser);
        // LocalMachine is read through both the 64-bit and the 32-bit view, because each view can
        // hold its own Run key; on a 32-bit system both views may show the same key.
        ReadRegistry(result, RegistryHive.LocalMachine, RegistryView.Registry64, StartupSource.RegistryLocalMachine);
        ReadRegistry(result, RegistryHive.LocalMachine, RegistryView.Registry32, StartupSource.RegistryLocalMachine);
        ReadStartupFolder(result, Environment.GetFolderPath(Environment.SpecialFolder.Startup), "USER");
        ReadStartupFolder(result, Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup), "COMMON");
        ReadDisabledStartupFiles(result);
        // Items are grouped on source, name, command and state, ignoring case, and the first added
        // item of each group is kept. For example, a LocalMachine value seen through both views
        // stays once, as its Registry64 copy. Enabled items then sort before disabled ones, each
        // group by name.
        ReadScheduledTasks(result);

        // De-dupe identical entries.
        return result
            .GroupBy(x => $"{x.Source}|{x.Name}|{x.Command}|{x.Enabled}", StringComparer.OrdinalIgnoreCase)
            .Select(g => g.First())
            .OrderByDescending(x => x.Enabled)
            .ThenBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase)
            .ToList();
    }

    // Non-destructive: registry values and startup files are moved out of the live startup
    // location and kept (backed up) so they can be restored later.
    public static string Disable(StartupItem item)
    {
        // Returns a localized status message and never throws; errors come back as text.
        if (!item.Enabled) return Lang.Pick("Entry is already disabled.", "Запись уже отключена.", "Запис уже вимкнено.");
        return item.Source switch
        {
            StartupSource.RegistryCurrentUser => DisableRegistry(item, RegistryHive.CurrentUser),
            StartupSource.RegistryLocalMachine => DisableRegistry(item, RegistryHive.LocalMachine),
            StartupSource.StartupFolder => DisableFile(item),
            StartupSource.ScheduledTask => RunSchtasks("/Change", "/TN", item.Location, "/Disable") ? Lang.Pick("Task disabled.", "Задача отключена.", "Завдання вимкнено.") : Lang.Pick("Could not disable task.", "Не удалось отключить задачу.", "Не вдалося вимкнути завдання."),
            _ => Lang.Pick("Unknown source.", "Неизвестный источник.", "Невідоме джерело.")
        };
    }

    public static string Enable(StartupItem item)
    {
        // Mirrors Disable: registry values and files come back from their backups, and tasks are
        // switched on through schtasks.
        if (item.Enabled) return Lang.Pick("Entry is already enabled.", "Запись уже включена.", "Запис уже увімкнено.");
        return item.Source switch
        {
            StartupSource.RegistryCurrentUser => EnableRegistry(item, RegistryHive.CurrentUser),
            StartupSource.RegistryLocalMachine => EnableRegistry(item, RegistryHive.LocalMachine),
            StartupSource.StartupFolder => EnableFile(item),
            StartupSource.ScheduledTask => RunSchtasks("/Change", "/TN", item.Location, "/Enable") ? Lang.Pick("Task enabled.", "Задача включена.", "Завдання увімкнено.") : Lang.Pick("Could not enable task.", "Не удалось включить задачу.", "Не вдалося увімкнути завдання."),
            _ => Lang.Pick("Unknown source.", "Неизвестный источник.", "Невідоме джерело.")
        };
    }

    public static void OpenLocation(StartupItem item)
    {
        try
        {
            if (item.Source == StartupSource.StartupFolder)
            {
                // A disabled file item lives in its backup file, which ReadDisabledStartupFiles
                // stores in BackupPath, so that path is selected in Explorer instead.
                var path = item.Enabled ? item.Location : (item.BackupPath ?? item.Location);
                if (File.Exists(path)) Process.Start(new ProcessStartInfo("explorer.exe", $"/select,\"{path}\"") { UseShellExecute = true });
                return;
            }
            var command = item.Command.Trim().Trim('"');
            var exe = command;
            // For a quoted command the executable is the text between the first pair of quotes:
            // "C:\App\a.exe" /min gives C:\App\a.exe. The quoteEnd > 1 check leaves out a lone
            // quote and an empty pair.
            var quoteEnd = item.Command.StartsWith('"') ? item.Command.IndexOf('"', 1) : -1;
            if (quoteEnd > 1) exe = item.Command.Substring(1, quoteEnd - 1);
            else
            {
                // An unquoted command is cut right after its first ".exe", so C:\App\a.exe -x
                // gives C:\App\a.exe. Without ".exe" the whole trimmed command is tried as a path.
                var exeIndex = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                if (exeIndex >= 0) exe = command[..(exeIndex + 4)];
            }
            // Explorer opens only when the path exists; other failures are swallowed, so nothing
            // happens at all.
            if (File.Exists(exe)) Process.Start(new ProcessStartInfo("explorer.exe", $"/select,\"{exe}\"") { UseShellExecute = true });
        }
        catch { }
    }

    private static void ReadRegistry(List<StartupItem> result, RegistryHive hive, RegistryView view, StartupSource source)
    {
        try
        {
            // Opening the base key with an explicit view makes the same hive read the 64-bit or
            // 32-bit registry, and the view is stored in each item so that Disable and Enable
            // write to the same place.
            using var root = RegistryKey.OpenBaseKey(hive, view);
            using (var run = root.OpenSubKey(RunKey, false))
            {
                if (run is not null)
                {
                    foreach (var name in run.GetValueNames())
                    {
                        var command = run.GetValue(name)?.ToString();
                        // Run values are listed as enabled with Location naming the hive and Run
                        // key, and values with an empty or whitespace-only command are skipped.
                        if (!string.IsNullOrWhiteSpace(command)) result.Add(new StartupItem(name, command, source, $"{hive}\\{RunKey}", true, view));
                    }
                }
            }
            // Values saved under the CleanerPC backup key are listed as disabled items of the same
            // source.
            using var disabled = root.OpenSubKey(DisabledKey, false);
            if (disabled is null) return;
            foreach (var name in disabled.GetValueNames())
            {
                var command = disabled.GetValue(name)?.ToString();
                if (string.IsNullOrWhiteSpace(command)) continue;
                result.Add(new StartupItem(name, command, source, $"{hive}\\{DisabledKey}", false, view));
            }
        }
        catch { }
    }

    private static string DisableRegistry(StartupItem item, RegistryHive hive)
    {
        try
        {
            using var root = RegistryKey.OpenBaseKey(hive, item.RegistryView);
            using var run = root.OpenSubKey(RunKey, true);
            if (run is null) return Lang.Pick("Startup registry key is unavailable.", "Раздел автозагрузки недоступен.", "Розділ автозавантаження недоступний.");
            // The live value is read again by name instead of taking item.Command, so the backup
            // holds what the Run key holds right now.
            var command = run.GetValue(item.Name)?.ToString();
            if (command is null) return Lang.Pick("Entry is already missing.", "Запись уже отсутствует.", "Запис уже відсутній.");
            using var backup = root.CreateSubKey(DisabledKey, true);
            // The copy is written before the Run value is deleted, so a failure here leaves the
            // entry still in Run and nothing is lost.
            backup!.SetValue(item.Name, command, RegistryValueKind.String);
            // Deleting with throwOnMissingValue false makes a value that vanished in the meantime
            // count as success.
            run.DeleteValue(item.Name, false);
            return Lang.Pick("Entry disabled and backed up by CleanerPC.", "Запись отключена и сохранена в резерве CleanerPC.", "Запис вимкнено та збережено в резерві CleanerPC.");
        }
        catch (Exception ex) { return Lang.Pick("Error: ", "Ошибка: ", "Помилка: ") + ex.Message; }
    }

    private static string EnableRegistry(StartupItem item, RegistryHive hive)
    {
        try
        {
            using var root = RegistryKey.OpenBaseKey(hive, item.RegistryView);
            using var backup = root.OpenSubKey(DisabledKey, true);
            // A missing backup key and a missing value both give null and the same not-found
            // message.
            var command = backup?.GetValue(item.Name)?.ToString();
            if (command is null) return Lang.Pick("Backup entry was not found.", "Резервная запись не найдена.", "Резервний запис не знайдено.");
            using var run = root.CreateSubKey(RunKey, true);
            // CreateSubKey opens or creates the Run key; SetValue overwrites a live value of the
            // same name. The backup is deleted only after this write succeeds.
            run!.SetValue(item.Name, command, RegistryValueKind.String);
            backup!.DeleteValue(item.Name, false);
            return Lang.Pick("Startup entry restored.", "Запись автозагрузки восстановлена.", "Запис автозавантаження відновлено.");
        }
        catch (Exception ex) { return Lang.Pick("Error: ", "Ошибка: ", "Помилка: ") + ex.Message; }
    }

    private static void ReadStartupFolder(List<StartupItem> result, string folder, string scope)
    {
        try
        {
            if (!Directory.Exists(folder)) return;
            foreach (var file in Directory.EnumerateFiles(folder))
            {
                // The folder's hidden desktop.ini holds its display settings and is no entry.
                if (Path.GetFileName(file).Equals("desktop.ini", StringComparison.OrdinalIgnoreCase)) continue;
                // For a live file, BackupPath holds the scope tag "USER" or "COMMON" instead of a
                // path; DisableFile reads it to choose the backup folder.
                result.Add(new StartupItem(Path.GetFileNameWithoutExtension(file), file, StartupSource.StartupFolder, file, true, RegistryView.Default, scope));
            }
        }
        catch { }
    }

    private static string DisabledStartupDir(string scope)
    {
        // A user's files are kept in that user's own data folder and common ones machine-wide, so
        // no user sees or restores another user's shortcut.
        var root = scope == "COMMON" ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.LocalApplicationData;
        var dir = Path.Combine(Environment.GetFolderPath(root), "CleanerPC", "DisabledStartup");
        // CreateDirectory does nothing when the folder already exists, so every caller can rely on
        // the folder being there.
        Directory.CreateDirectory(dir);
        return dir;
    }

    private static string DisableFile(StartupItem item)
    {
        try
        {
            // Any tag but "COMMON", including null, counts as the user scope.
            var scope = item.BackupPath == "COMMON" ? "COMMON" : "USER";
            // Backups are named with their scope prefix, so Startup\foo.lnk becomes USER__foo.lnk;
            // the prefix lets ReadDisabledStartupFiles and EnableFile recover both the scope and
            // the original name.
            var dest = Path.Combine(DisabledStartupDir(scope), scope + "__" + Path.GetFileName(item.Location));
            // On a name clash a local yyyyMMddHHmmss stamp goes before the extension, giving
            // USER__foo_<stamp>.lnk. That stamp stays in the displayed name and in the file name
            // after restore.
            if (File.Exists(dest)) dest = Path.Combine(DisabledStartupDir(scope), scope + "__" + Path.GetFileNameWithoutExtension(item.Location) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(item.Location));
            // Moving rather than copying takes the shortcut out of the Startup folder, which is
            // what disables it.
            File.Move(item.Location, dest);
            return Lang.Pick("Startup shortcut disabled and backed up by CleanerPC.", "Ярлык автозагрузки отключён и сохранён в резерве CleanerPC.", "Ярлик автозавантаження вимкнено та збережено в резерві CleanerPC.");
        }
        catch (Exception ex) { return Lang.Pick("Error: ", "Ошибка: ", "Помилка: ") + ex.Message; }
    }

    private static void ReadDisabledStartupFiles(List<StartupItem> result)
    {
        try
        {
            // Both backup folders are scanned, and each call creates them when they are missing.
            foreach (var file in Directory.EnumerateFiles(DisabledStartupDir("USER")).Concat(Directory.EnumerateFiles(DisabledStartupDir("COMMON"))))
            {
                var fileName = Path.GetFileName(file);
                var scope = fileName.StartsWith("COMMON__", StringComparison.OrdinalIgnoreCase) ? "COMMON" : "USER";
                // The scope prefix is cut off for display, so USER__foo.lnk shows as foo. A file
                // without the prefix keeps its full name and counts as a user file.
                var display = fileName.StartsWith(scope + "__", StringComparison.OrdinalIgnoreCase) ? fileName[(scope.Length + 2)..] : fileName;
                // For a disabled file, Location holds the scope and both Command and BackupPath
                // hold the backup path; EnableFile and OpenLocation depend on this layout.
                result.Add(new StartupItem(Path.GetFileNameWithoutExtension(display), file, StartupSource.StartupFolder, scope, false, RegistryView.Default, file));
            }
        }
        catch { }
    }

    private static string EnableFile(StartupItem item)
    {
        try
        {
            // Command is the fallback when BackupPath is null, since both hold the backup path for
            // items from ReadDisabledStartupFiles.
            var backup = item.BackupPath ?? item.Command;
            if (!File.Exists(backup)) return Lang.Pick("Backup file was not found.", "Резервный файл не найден.", "Резервний файл не знайдено.");
            var scope = item.Location;
            var folder = scope == "COMMON" ? Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) : Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            var fileName = Path.GetFileName(backup);
            if (fileName.StartsWith(scope + "__", StringComparison.OrdinalIgnoreCase)) fileName = fileName[(scope.Length + 2)..];
            var dest = Path.Combine(folder, fileName);
            // An existing file of that name in Startup is never overwritten; the backup stays
            // where it is.
            if (File.Exists(dest)) return Lang.Pick("A file with this name already exists in Startup.", "Файл с таким именем уже есть в Startup.", "Файл із таким ім’ям уже є в Startup.");
            File.Move(backup, dest);
            return Lang.Pick("Startup shortcut restored.", "Ярлык автозагрузки восстановлен.", "Ярлик автозавантаження відновлено.");
        }
        catch (Exception ex) { return Lang.Pick("Error: ", "Ошибка: ", "Помилка: ") + ex.Message; }
    }

    private static void ReadScheduledTasks(List<StartupItem> result)
    {
        try
        {
            var info = new ProcessStartInfo("schtasks.exe", "/Query /FO CSV /V /NH") { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true };
            using var process = Process.Start(info);
            if (process is null) return;
            // All of the output is read before waiting. Waiting first could block if schtasks
            // fills its output pipe, and the wait is capped at 12 seconds.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit(12000);
            foreach (var line in output.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var cells = ParseCsv(line);
                // Rows with fewer than four cells are skipped; the code takes the task name from
                // cell 1.
                if (cells.Count < 4) continue;
                var name = cells.Count > 1 ? cells[1] : "";
                if (string.IsNullOrWhiteSpace(name)) continue;
                var all = string.Join(" ", cells);
                // A task counts as a startup item when any cell holds an English, Russian or
                // Ukrainian logon or system-start trigger phrase.
                if (!(all.Contains("At logon", StringComparison.OrdinalIgnoreCase) ||
                      all.Contains("At system start up", StringComparison.OrdinalIgnoreCase) ||
                      all.Contains("При входе", StringComparison.OrdinalIgnoreCase) ||
                      all.Contains("При запуске", StringComparison.OrdinalIgnoreCase) ||
                      all.Contains("При вході", StringComparison.OrdinalIgnoreCase) ||
                      all.Contains("Під час запуску", StringComparison.OrdinalIgnoreCase)))
                    continue;
                // The task is counted as disabled if its state cell (11) holds a localized
                // "Disabled" word; other cells, such as the idle time, use that word too.
                var state = cells.Count > 11 ? cells[11] : all;
                // If a row has 11 cells or fewer, the whole joined row is checked instead.
                bool enabled = !state.Contains("Disabled", StringComparison.OrdinalIgnoreCase) && !state.Contains("Отключено", StringComparison.OrdinalIgnoreCase) && !state.Contains("Вимкнено", StringComparison.OrdinalIgnoreCase);
                // Name drops the leading backslash for display, while Location keeps the full task
                // path that RunSchtasks passes to /TN. Cell 8 is used as the command.
                result.Add(new StartupItem(name.TrimStart('\\'), cells.Count > 8 ? cells[8] : Lang.Pick("Task Scheduler", "Планировщик заданий", "Планувальник завдань"), StartupSource.ScheduledTask, name, enabled));
            }
        }
        catch { }
    }

    private static List<string> ParseCsv(string line)
    {
        var list = new List<string>();
        bool inQuote = false;
        var sb = new System.Text.StringBuilder();
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            // Inside quotes a doubled quote stands for one literal quote; any other quote toggles
            // the quoted state, so commas inside quotes do not split. For example, "a","b""c"
            // gives a and b"c.
            if (c == '"') { if (inQuote && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; } else inQuote = !inQuote; }
            else if (c == ',' && !inQuote) { list.Add(sb.ToString()); sb.Clear(); }
            else sb.Append(c);
        }
        // The last field is added after the loop, so a line with n unquoted commas yields n + 1
        // cells, and an empty line yields one empty cell.
        list.Add(sb.ToString());
        return list;
    }

    private static bool RunSchtasks(params string[] args)
    {
        try
        {
            var info = new ProcessStartInfo("schtasks.exe") { UseShellExecute = false, CreateNoWindow = true };
            // ArgumentList quotes each argument on its own, so task paths with spaces reach
            // schtasks as one argument.
            foreach (var arg in args) info.ArgumentList.Add(arg);
            using var process = Process.Start(info);
            if (process is null) return false;
            process.WaitForExit(10000);
            // Exit code 0 counts as success. If the process is still running after 10 seconds,
            // reading ExitCode throws, and the catch turns that into false.
            return process.ExitCode == 0;
        }
        catch { return false; }
    }
}
