// GameFunction's settings.ini, as the game reads it when a scene starts.
using System.Globalization;
using System.IO;
using UnityStandIn;
using Xunit;

/// <summary>
/// Checks how settings.ini is read when a scene starts. With no file, the language comes from
/// Host.Culture and the file is written; with a file, the language index and BGM volume are read
/// back, and an unknown language gives index 0.
/// </summary>
public class SettingsTests
{
    [Fact]
    public void FirstRunWritesSettingsFromTheSystemLanguage()
    {
        // Host.Culture is shared by every test, so it is restored in finally even when an
        // assertion fails.
        CultureInfo previous = Host.Culture;
        Host.Culture = new CultureInfo("ja-JP");
        try
        {
            using (SceneRun run = new SceneRun("TitleScene", language: null))
            {
                Assert.Equal(3, GameFunction.Instance.curLanInt);
                Assert.Contains("Language=Japanese", File.ReadAllLines(Path.Combine(run.Folder, "settings.ini")));
            }
        }
        finally
        {
            Host.Culture = previous;
        }
    }

    [Theory]
    [InlineData("ChineseSimplified", 2)]
    [InlineData("Klingon", 0)]
    public void PresentSettingsAreReadBackAndUnknownLanguagesFallBackToEnglish(string language, int expected)
    {
        using (SceneRun run = new SceneRun("TitleScene", language: language))
        {
            Assert.Equal(expected, GameFunction.Instance.curLanInt);
            Assert.Equal(0.8f, GameFunction.Instance.BGMV);
        }
    }
}
