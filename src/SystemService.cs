/*
 * Records that hold a snapshot of the machine: computer and Windows names, processor, memory,
 * uptime in milliseconds, and each drive's size and free space.
 */
using System.Security.Principal;
using Microsoft.Win32;

namespace CleanerPC;

public sealed record SystemSnapshot(
    string ComputerName,
    string WindowsName,
    string CpuName,
    int LogicalProcessors,
    ulong TotalMemory,
    ulong AvailableMemory,
    long UptimeMilliseconds,
    IReadOnlyList<DriveSnapshot> Drives);

public sealed record DriveSnapshot(string Name, string Format, long TotalBytes, long FreeBytes);
