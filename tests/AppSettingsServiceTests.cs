/*
 * Checks the settings store. Values round-trip through the file, and language names are
 * normalized, with unsupported ones becoming en. An older settings file is copied over once, a
 * corrupt file yields defaults, and installer language values in the registry are each used once,
 * the machine one first.
 */
namespace CleanerPC.Tests;

public class AppSettingsServiceTests
{
    /// <summary>
    /// The data folder is Sandbox.Data, because XDG_DATA_HOME points there for the whole run.
    /// </summary>
    private static readonly string FilePath = Path.Combine(Sandbox.Data, "CleanerPC", "settings.json");

    [Fact]
    public void SaveThenLoadKeepsValuesAndNormalizesLanguage()
    {
        Sandbox.Reset();
        var checkedAt = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
        AppSettingsService.Save(new AppSettings { AutoCheckUpdates = false, Language = "uk", LastUpdateCheckUtc = checkedAt });

        var loaded = AppSettingsService.Load();
        Assert.False(loaded.AutoCheckUpdates);
        Assert.Equal("uk", loaded.Language);
        Assert.Equal(checkedAt, loaded.LastUpdateCheckUtc);

        // A full language name is reduced to its code, and an unsupported code such as de becomes
        // en.
        AppSettingsService.Save(new AppSettings { Language = "Russian" });
        Assert.Equal("ru", AppSettingsService.Load().Language);
        AppSettingsService.Save(new AppSettings { Language = "de" });
        Assert.Equal("en", AppSettingsService.Load().Language);
    }

    [Fact]
    public void LegacyFileIsReadAndCopiedOnce()
    {
        Sandbox.Reset();
        var legacy = Path.Combine(Sandbox.Data, "CleanPC", "settings.json");
        Directory.CreateDirectory(Path.GetDirectoryName(legacy)!);
        File.WriteAllText(legacy, """{ "Language": "ru", "AutoCheckUpdates": false }""");

        var loaded = AppSettingsService.Load();
        Assert.Equal("ru", loaded.Language);
        Assert.False(loaded.AutoCheckUpdates);
        // The first load copies the older file to the new path.
        Assert.True(File.Exists(FilePath));

        // Once the new file exists, the older one is no longer read, so its change to uk is
        // ignored.
        File.WriteAllText(legacy, """{ "Language": "uk" }""");
        Assert.Equal("ru", AppSettingsService.Load().Language);
    }

    [Fact]
    public void UnreadableFileLoadsDefaults()
    {
        Sandbox.Reset();
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
        File.WriteAllText(FilePath, "{ not json");

        var loaded = AppSettingsService.Load();
        Assert.True(loaded.AutoCheckUpdates);
        Assert.Equal("en", loaded.Language);
        Assert.Null(loaded.LastUpdateCheckUtc);
    }

    [Fact]
    public void InstallerLanguageIsUsedOnceMachineBeforeUser()
    {
        Sandbox.Reset();
        // The machine value Ukrainian is taken first and deleted. The next load takes the user
        // value ru and deletes it, and the third load still gives ru from the saved settings.
        Sandbox.SetValue("LocalMachine", "Registry64", @"SOFTWARE\CleanerPC", "InstallerLanguage", "Ukrainian");
        Sandbox.SetValue("CurrentUser", "Registry64", @"SOFTWARE\CleanerPC", "InstallerLanguage", "ru");

        Assert.Equal("uk", AppSettingsService.Load().Language);
        Assert.False(File.Exists(Sandbox.ValuePath("LocalMachine", "Registry64", @"SOFTWARE\CleanerPC", "InstallerLanguage")));
        Assert.Equal("ru", AppSettingsService.Load().Language);
        Assert.Equal("ru", AppSettingsService.Load().Language);
        Assert.False(File.Exists(Sandbox.ValuePath("CurrentUser", "Registry64", @"SOFTWARE\CleanerPC", "InstallerLanguage")));
    }
}
