namespace CleanerPC;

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
