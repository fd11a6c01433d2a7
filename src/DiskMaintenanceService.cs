/*
 * Lists ready fixed drives and runs per-drive maintenance: defrag.exe analysis or optimization
 * through MaintenanceService.RunCommandAsync, a size count of a drive's $Recycle.Bin folder, and
 * emptying that bin through shell32. Every public per-drive method first passes its path through
 * ValidateDriveRoot, so it expects a drive root such as a RootPath from GetFixedDrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace CleanerPC;

public sealed record DiskDriveInfo(
    string RootPath,
    string VolumeLabel,
    string FileSystem,
    long TotalBytes,
    long FreeBytes,
    bool IsSystemDrive)
{
    /// <summary>
    /// The result is clamped at zero, so a free figure above the total never gives a negative used
    /// size.
    /// </summary>
    public long UsedBytes => Math.Max(0, TotalBytes - FreeBytes);

    public override string ToString() =>
        (string.IsNullOrWhiteSpace(VolumeLabel) ? RootPath : $"{RootPath}  {VolumeLabel}") + "  •  " + FileSystem;
}

public static class DiskMaintenanceService
{
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern int SHEmptyRecycleBin(IntPtr hwnd, string? pszRootPath, uint dwFlags);

    public static IReadOnlyList<DiskDriveInfo> GetFixedDrives()
    {
        // C:\ is only a fallback for when the system directory has no root. The result is compared
        // case-insensitively below to flag the system drive.
        var systemRoot = Path.GetPathRoot(Environment.SystemDirectory) ?? @"C:\";
        var list = new List<DiskDriveInfo>();

        foreach (var drive in DriveInfo.GetDrives())
        {
            // A drive whose properties throw while being read is skipped, so one bad drive does
            // not fail the whole list.
            try
            {
                if (!drive.IsReady || drive.DriveType != DriveType.Fixed) continue;
                list.Add(new DiskDriveInfo(
                    drive.RootDirectory.FullName,
                    drive.VolumeLabel,
                    drive.DriveFormat,
                    drive.TotalSize,
                    drive.AvailableFreeSpace,
                    string.Equals(drive.RootDirectory.FullName, systemRoot, StringComparison.OrdinalIgnoreCase)));
            }
            catch { }
        }

        return list.OrderBy(x => x.RootPath, StringComparer.OrdinalIgnoreCase).ToList();
    }

    public static async Task<(int ExitCode, string Output)> AnalyzeAsync(
        string rootPath,
        Action<string>? onLine = null,
        CancellationToken token = default)
    {
        ValidateDriveRoot(rootPath);
        // defrag.exe takes a bare drive letter and colon, so C:\ becomes C: before the /A /V
        // switches are appended.
        var drive = rootPath.TrimEnd('\\');
        return await MaintenanceService.RunCommandAsync("defrag.exe", $"{drive} /A /V", onLine, token);
    }

    public static async Task<(int ExitCode, string Output)> OptimizeAsync(
        string rootPath,
        Action<string>? onLine = null,
        CancellationToken token = default)
    {
        ValidateDriveRoot(rootPath);
        var drive = rootPath.TrimEnd('\\');
        return await MaintenanceService.RunCommandAsync("defrag.exe", $"{drive} /O /V", onLine, token);
    }

    public static Task<long> GetRecycleBinSizeAsync(string rootPath, CancellationToken token = default)
    {
        ValidateDriveRoot(rootPath);

        return Task.Run(() =>
        {
            long total = 0;
            var binPath = Path.Combine(rootPath, "$Recycle.Bin");
            if (!Directory.Exists(binPath)) return 0L;

            // An explicit stack walks the folder tree without recursion. Folders that cannot be
            // listed and files whose length cannot be read are skipped, so the total is a
            // best-effort sum.
            var stack = new Stack<string>();
            stack.Push(binPath);

            while (stack.Count > 0)
            {
                // Cancellation is checked once per folder and surfaces as an
                // OperationCanceledException from the task.
                token.ThrowIfCancellationRequested();
                var current = stack.Pop();

                try
                {
                    foreach (var file in Directory.EnumerateFiles(current))
                    {
                        try
                        {
                            total += new FileInfo(file).Length;
                        }
                        catch { }
                    }

                    foreach (var dir in Directory.EnumerateDirectories(current))
                        stack.Push(dir);
                }
                catch { }
            }

            return total;
        }, token);
    }

    public static Task<bool> EmptyRecycleBinAsync(string rootPath, CancellationToken token = default)
    {
        ValidateDriveRoot(rootPath);

        return Task.Run(() =>
        {
            token.ThrowIfCancellationRequested();
            const uint flags = 0x00000001 | 0x00000002 | 0x00000004;
            // The three flags are combined with OR. A zero HRESULT counts as success, and any
            // other value returns false.
            return SHEmptyRecycleBin(IntPtr.Zero, rootPath, flags) == 0;
        }, token);
    }

    private static void ValidateDriveRoot(string rootPath)
    {
        if (string.IsNullOrWhiteSpace(rootPath))
            throw new ArgumentException("Drive is not selected.", nameof(rootPath));

        // Only a path equal to its own root, ignoring a trailing backslash, is accepted. For
        // example, C:\ and C: pass, while C:\Temp fails because its root C:\ differs.
        var fullRoot = Path.GetPathRoot(rootPath);
        if (string.IsNullOrWhiteSpace(fullRoot) ||
            !string.Equals(fullRoot.TrimEnd('\\'), rootPath.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Only a drive root is allowed.", nameof(rootPath));
        }
    }
}
