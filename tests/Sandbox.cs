using System.Runtime.CompilerServices;

// The services share static state and files, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CleanerPC.Tests;

/// <summary>
/// Points LocalApplicationData (XDG_DATA_HOME on Linux) at a temporary folder before any service
/// reads it, so settings, logs, the registry stand-in and the tool stand-ins keep their files there.
/// </summary>
internal static class Sandbox
{
    public static readonly string Data = Path.Combine(Path.GetTempPath(), "cleanerpc-tests-" + Guid.NewGuid().ToString("N"));

    [ModuleInitializer]
    internal static void Init() => Environment.SetEnvironmentVariable("XDG_DATA_HOME", Data);

    /// <summary>
    /// Empties the folder, so each test starts with no settings, registry keys or tasks.
    /// </summary>
    public static void Reset()
    {
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
        Directory.CreateDirectory(Data);
    }

    /// <summary>
    /// The file in which the registry stand-in keeps a value.
    /// </summary>
    public static string ValuePath(string hive, string view, string key, string name) =>
        Path.Combine(Data, "registry", hive, view, key.Replace('\\', '/'), name);

    /// <summary>
    /// Lays a registry value down as the registry stand-in keeps it.
    /// </summary>
    public static void SetValue(string hive, string view, string key, string name, string value)
    {
        var path = ValuePath(hive, view, key, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, value);
    }
}
