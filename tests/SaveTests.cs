// Saves through GameFunction and SaveLoadFile, and the SaveLoadSystem utility, on real files.
using System.IO;
using SaveLoadSystem;
using Xunit;

/// <summary>
/// Checks saving on real files in each run's own folder. A first load writes the defaults, an
/// unparsable save is replaced by the defaults, and loading clamps out-of-range values.
/// SaveLoadUtility is checked writing, appending and reading text and JSON, both in the working
/// directory and in a given folder.
/// </summary>
public class SaveTests
{
    [Fact]
    public void FirstLoadSavesTheDefaults()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            // The run's folder is new, so no save exists yet and this load must create one.
            GameFunction.Instance.LoadPlayerData();
            PlayerData saved = SaveLoadFile.Load();
            Assert.True(File.Exists(run.SavePath));
            Assert.Equal(1, saved.MusicAmount);
            Assert.Equal(1, saved.Health);
            Assert.Equal(1, saved.CurrentStage);
        }
    }

    [Fact]
    public void AnUnreadableSaveIsReplacedByTheDefaults()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            run.RunUntil(0.1f);
            // The save is overwritten with text that is not JSON; the next load must restore
            // MusicAmount to the default 1.
            File.WriteAllText(run.SavePath, "not json");
            GameFunction.Instance.LoadPlayerData();
            Assert.Equal(1, SaveLoadFile.Load().MusicAmount);
        }
    }

    [Fact]
    public void LoadClampsValuesOutOfRange()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            PlayerData wild = new PlayerData { Health = 20, Regeneration = 0, PassStage = 9, CurrentStage = -3, HeartAmount = -5, StarAmount = 200000, MusicAmount = 14 };
            SaveLoadFile.Save(wild);
            GameFunction.Instance.LoadPlayerData();
            PlayerData data = GameFunction.Instance.playerdata;
            // Values in order, from saved to loaded: Health 20 to 9, Regeneration 0 to 1,
            // PassStage 9 to 7, CurrentStage -3 to 1, HeartAmount -5 to 0, StarAmount 200000 to
            // 99999, and MusicAmount 14 kept.
            Assert.Equal(new[] { 9, 1, 7, 1, 0, 99999, 14 }, new[] { data.Health, data.Regeneration, data.PassStage, data.CurrentStage, data.HeartAmount, data.StarAmount, data.MusicAmount });
        }
    }

    [Fact]
    public void UtilityRoundTripsTextAndJsonInTheWorkingDirectoryAndInAFolder()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            SaveLoadUtility utility = new SaveLoadUtility();
            utility.SaveText("notes/a.txt", "one", false);
            // The true flag appends, so "two" is added after "one" instead of replacing it.
            utility.SaveText("notes/a.txt", "two", true);
            Assert.Equal("onetwo", utility.LoadText("notes/a.txt"));
            Assert.True(File.Exists(Path.Combine(run.Folder, "notes", "a.txt")));

            string folder = Path.Combine(run.Folder, "elsewhere");
            utility.SaveJson(folder, "data.json", new PlayerData { StarAmount = 42, LessonClear = new bool[] { true, false } });
            PlayerData back = utility.LoadJson<PlayerData>(folder, "data.json");
            Assert.Equal(42, back.StarAmount);
            Assert.Equal(new[] { true, false }, back.LessonClear);
            Assert.True(utility.FileExists(folder, "data.json"));
            Assert.False(new SaveLoadUtility().FileExists());
        }
    }
}
