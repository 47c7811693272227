// EndScene through the example's builders: credits, the music unlock, the skip and the return.
using System.IO;
using UnityEngine;
using Xunit;

public class EndSceneTests
{
    [Fact]
    public void JapaneseCreditsScrollAndHoldingZSkipsToTheTitle()
    {
        using (SceneRun run = new SceneRun("EndScene", "Japanese"))
        {
            run.RunUntil(11.9f, "Z@5-7.5");
            Assert.True(run.Saw("endtext: ゲームエンジン"));
            Assert.True(run.Saw("ありがとうございます"));
            Assert.True(GameObject.Find("endtext").GetComponent<RectTransform>().anchoredPosition.y > EndScene.CreditsStart + 100f);
            Assert.Contains("\"MusicAmount\":14", File.ReadAllText(run.SavePath));
            Assert.False(run.Saw("scene TitleScene loaded"));

            // Full after 2 s of holding (from 5 s), then the fade and Restart 5 s later.
            run.RunUntil(12.5f);
            Assert.True(run.Saw("scene TitleScene loaded"));
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }
}
