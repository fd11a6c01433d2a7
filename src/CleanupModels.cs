namespace CleanerPC;

/// <summary>
/// Files targets clean the paths they list; RecycleBin empties the Recycle Bin.
/// </summary>
public enum CleanupKind
{
    Files,
    RecycleBin
}

public sealed record CleanupTarget(
    string Id,
    string Title,
    string Description,
    CleanupKind Kind,
    bool Recommended,
    bool Advanced,
    Func<IEnumerable<string>> Paths);

public sealed record CleanupResult(
    string Title,
    long FreedBytes,
    int DeletedItems,
    int SkippedItems,
    string Note = null);
