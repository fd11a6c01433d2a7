/*
 * Runs the disk service against the root volume "/": drive sizes, refusal of paths that are not
 * drive roots, streamed analyze and optimize output with cancellation, and recycle bin sizing and
 * emptying.
 */
namespace CleanerPC.Tests;

public class DiskMaintenanceServiceTests
{
    [Fact]
    public void FixedDrivesHoldTheRootVolumeWithItsSizes()
    {
        var root = Assert.Single(DiskMaintenanceService.GetFixedDrives(), x => x.RootPath == "/");
        Assert.True(root.TotalBytes > 0 && root.TotalBytes >= root.FreeBytes);
        // Used space is derived from the other two: with 100 total and 40 free, 60 is used.
        Assert.Equal(root.TotalBytes - root.FreeBytes, root.UsedBytes);
    }

    [Fact]
    public async Task CallsRejectWhatIsNotADriveRoot()
    {
        // Both an empty string and a folder that is not a root are refused by all four calls.
        foreach (var path in new[] { "", "/tmp" })
        {
            await Assert.ThrowsAsync<ArgumentException>(() => DiskMaintenanceService.AnalyzeAsync(path));
            await Assert.ThrowsAsync<ArgumentException>(() => DiskMaintenanceService.OptimizeAsync(path));
            await Assert.ThrowsAsync<ArgumentException>(() => DiskMaintenanceService.GetRecycleBinSizeAsync(path));
            await Assert.ThrowsAsync<ArgumentException>(() => DiskMaintenanceService.EmptyRecycleBinAsync(path));
        }
    }

    [Fact]
    public async Task AnalyzeAndOptimizeStreamDefragOutput()
    {
        foreach (var run in new[] { DiskMaintenanceService.AnalyzeAsync, DiskMaintenanceService.OptimizeAsync })
        {
            var lines = new List<string>();
            var (exitCode, output) = await run("/", lines.Add, default);
            Assert.Equal(0, exitCode);
            Assert.Contains(lines, x => x.StartsWith("Volume size"));
            // The returned text equals the reported lines in order, each ended by a newline.
            Assert.Equal(string.Concat(lines.Select(x => x + Environment.NewLine)), output);
            // An already cancelled token makes the call throw; ThrowsAnyAsync also accepts derived
            // types such as TaskCanceledException.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => run("/", null, new CancellationToken(true)));
        }
    }

    [Fact]
    public async Task RecycleBinSizeAndEmptying()
    {
        const string bin = "/$Recycle.Bin";
        Directory.CreateDirectory(Path.Combine(bin, "S-1-5-21", "nested"));
        try
        {
            File.WriteAllText(Path.Combine(bin, "a"), new string('a', 10));
            File.WriteAllText(Path.Combine(bin, "S-1-5-21", "b"), new string('b', 5));
            File.WriteAllText(Path.Combine(bin, "S-1-5-21", "nested", "c"), new string('c', 3));

            // Files nested at any depth are counted: 10 + 5 + 3 = 18 bytes.
            Assert.Equal(18, await DiskMaintenanceService.GetRecycleBinSizeAsync("/"));
            Assert.True(await DiskMaintenanceService.EmptyRecycleBinAsync("/"));
            // Emptying removes the contents but keeps the bin folder, which is still enumerated
            // here.
            Assert.Empty(Directory.EnumerateFileSystemEntries(bin));
            Assert.Equal(0, await DiskMaintenanceService.GetRecycleBinSizeAsync("/"));
            // With nothing left to remove, emptying returns false.
            Assert.False(await DiskMaintenanceService.EmptyRecycleBinAsync("/"));
        }
        finally
        {
            Directory.Delete(bin, true);
        }
    }
}
