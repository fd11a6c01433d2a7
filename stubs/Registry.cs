// Stand-in for the Windows registry off Windows, with only the members that src/ calls. Each hive
// and view is a folder under <LocalApplicationData>/registry/<hive>/<view> (Default counts as
// Registry64): a key is a folder and a value is a file whose text is the value. Key and value
// names match whatever their case, as in Windows.
namespace Microsoft.Win32;

public enum RegistryHive
{
    CurrentUser,
    LocalMachine
}

public enum RegistryView
{
    Default,
    Registry64,
    Registry32
}

public enum RegistryValueKind
{
    String
}

public sealed class RegistryKey : IDisposable
{
    private readonly string _folder;

    private RegistryKey(string folder) => _folder = folder;

    public static RegistryKey OpenBaseKey(RegistryHive hive, RegistryView view)
    {
        var viewName = view == RegistryView.Default ? RegistryView.Registry64 : view;
        return new RegistryKey(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "registry", hive.ToString(), viewName.ToString()));
    }

    public RegistryKey? OpenSubKey(string name) => OpenSubKey(name, false);

    public RegistryKey? OpenSubKey(string name, bool writable)
    {
        var folder = _folder;
        foreach (var part in name.Split('\\', StringSplitOptions.RemoveEmptyEntries))
        {
            folder = Find(folder, part, Directory.Exists);
            if (folder is null) return null;
        }
        return new RegistryKey(folder);
    }

    public RegistryKey CreateSubKey(string name, bool writable)
    {
        var folder = _folder;
        foreach (var part in name.Split('\\', StringSplitOptions.RemoveEmptyEntries))
            folder = Find(folder, part, Directory.Exists) ?? Directory.CreateDirectory(Path.Combine(folder, part)).FullName;
        return new RegistryKey(folder);
    }

    public string[] GetSubKeyNames() => Directory.GetDirectories(_folder).Select(Path.GetFileName).ToArray()!;

    public string[] GetValueNames() => Directory.GetFiles(_folder).Select(Path.GetFileName).ToArray()!;

    public object? GetValue(string? name) => Find(_folder, name ?? "", File.Exists) is { } file ? File.ReadAllText(file) : null;

    public void SetValue(string? name, object value, RegistryValueKind valueKind) =>
        File.WriteAllText(Find(_folder, name ?? "", File.Exists) ?? Path.Combine(_folder, name ?? ""), value.ToString());

    public void DeleteValue(string name, bool throwOnMissingValue)
    {
        var file = Find(_folder, name, File.Exists);
        if (file is not null) File.Delete(file);
        else if (throwOnMissingValue) throw new ArgumentException("No value exists with that name.", nameof(name));
    }

    public void Dispose() { }

    // The entry of the folder whose name matches without regard to case, or null.
    private static string? Find(string folder, string name, Func<string, bool> exists) =>
        Directory.Exists(folder)
            ? Directory.EnumerateFileSystemEntries(folder).FirstOrDefault(x => exists(x) && string.Equals(Path.GetFileName(x), name, StringComparison.OrdinalIgnoreCase))
            : null;
}
