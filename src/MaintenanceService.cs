using System.Diagnostics;
using System.Text;

namespace CleanerPC;

public static class MaintenanceService
{
    /// <summary>
    /// Runs a console program without a window. Each line of standard output and standard error is
    /// handed to onLine as it arrives and kept in Output; cancelling the token kills the process.
    /// </summary>
    public static async Task<(int ExitCode, string Output)> RunCommandAsync(
        string fileName,
        string arguments,
        Action<string>? onLine,
        CancellationToken token)
    {
        var info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true };
        using var process = new Process { StartInfo = info };
        var output = new StringBuilder();
        // Both streams share one lock, so lines are kept and reported in the order they arrive.
        DataReceivedEventHandler received = (_, e) =>
        {
            if (e.Data is null) return;
            lock (output)
            {
                output.AppendLine(e.Data);
                onLine?.Invoke(e.Data);
            }
        };
        process.OutputDataReceived += received;
        process.ErrorDataReceived += received;
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        try
        {
            await process.WaitForExitAsync(token);
        }
        catch (OperationCanceledException)
        {
            try { process.Kill(true); } catch { }
            throw;
        }

        return (process.ExitCode, output.ToString());
    }
}
