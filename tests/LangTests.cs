/*
 * Checks that Lang.Set accepts ru and uk in any case and falls back to en for regional, empty or
 * null codes. Also checks that T and Pick follow the current language.
 */
namespace CleanerPC.Tests;

public class LangTests
{
    [Fact]
    public void SetPicksLanguageAndTextFallsBackToTheKey()
    {
        try
        {
            Lang.Set("RU");
            Assert.Equal("ru", Lang.Current);
            Assert.True(Lang.IsRussian);
            Assert.Equal("Очистка", Lang.T("nav.cleaner"));
            Assert.Equal("Запись уже отключена.", Lang.Pick("Entry is already disabled.", "Запись уже отключена.", "Запис уже вимкнено."));

            Lang.Set("uk");
            Assert.True(Lang.IsUkrainian);
            Assert.Equal("Очищення", Lang.T("NAV.Cleaner"));
            // An unknown key is returned as it is.
            Assert.Equal("no.such.key", Lang.T("no.such.key"));

            foreach (var code in new[] { "ru-RU", "", null })
            {
                Lang.Set(code);
                Assert.Equal("en", Lang.Current);
                Assert.True(Lang.IsEnglish);
                Assert.Equal("Cleaner", Lang.T("nav.cleaner"));
                Assert.Equal("en", Lang.Pick("en", "ru", "uk"));
            }
        }
        finally
        {
            // Lang is static, so English is restored for the tests that follow.
            Lang.Set("en");
        }
    }
}
