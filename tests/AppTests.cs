/*
 * Checks that an update server is configured and that each crash logger call appends its own
 * block, with or without an exception.
 */
namespace CleanerPC.Tests;

public class AppTests
{
    [Fact]
    public void UpdateServerIsConfigured()
    {
        Assert.True(AppConfig.IsUpdateServerConfigured);
    }

    [Fact]
    public void CrashLoggerAppendsOneBlockPerFailure()
    {
        Sandbox.Reset();
        CrashLogger.Write("first", new InvalidOperationException("boom"));
        CrashLogger.Write("second", null);

        // Blocks are split on a line of 80 equals signs, and empty pieces are dropped.
        var blocks = File.ReadAllText(CrashLogger.StartupLogPath).Split(new string('=', 80) + Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, blocks.Length);
        Assert.Contains("Source: first", blocks[0]);
        Assert.Contains("System.InvalidOperationException: boom", blocks[0]);
        Assert.Contains("Source: second", blocks[1]);
    }
}
