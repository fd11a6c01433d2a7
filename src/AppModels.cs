/*
 * Holds the fixed product constants, including the update manifest and support links, and the
 * per-user settings object that AppSettingsService reads from and writes to JSON.
 */
namespace CleanerPC;

public static class AppConfig
{
    public const string ProductName = "CleanerPC";
    public const string BrandName = "EXAMPLEBRAND";
    public const string Version = "4.1.6";
    public const string UpdateManifestUrl = "https://product-site.example/updates/update.json";
    public const string SupportMonoUrl = "https://send.monobank.ua/jar/PLACEHOLDER";
    public const string SupportPayPalUrl = "";
    public const string SupportCryptoUrl = "";
    public const string ProjectUrl = "https://product-site.example/";

    /// <summary>
    /// True only when the manifest URL parses as an absolute https URI and does not contain
    /// YOUR-DOMAIN in any letter case; an empty or relative value gives false.
    /// </summary>
    public static bool IsUpdateServerConfigured =>
        Uri.TryCreate(UpdateManifestUrl, UriKind.Absolute, out var uri) &&
        uri.Scheme == Uri.UriSchemeHttps &&
        !UpdateManifestUrl.Contains("YOUR-DOMAIN", StringComparison.OrdinalIgnoreCase);
}

public sealed class AppSettings
{
    public bool AutoCheckUpdates { get; set; } = true;
    public string Language { get; set; } = "en";
    public DateTime? LastUpdateCheckUtc { get; set; }
}
