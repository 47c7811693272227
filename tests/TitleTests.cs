// TitleScene through the example's builder.
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void TheTitleWaitsWhileItsBubblesRiseAndFade()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            // Running a tenth of a second before looking up TitleBubble0 puts its starting height
            // at the start of the measured stretch.
            run.RunUntil(0.1f);
            GameObject bubble = GameObject.Find("TitleBubble0");
            float startY = bubble.transform.position.y;
            run.RunUntil(2f);
            // Two seconds in, the game still reports the title status, so the title has not moved
            // on by itself.
            Assert.Equal(GameFunction.GameStatus.isTitle, GameFunction.Instance.gameStatus);
            Assert.NotNull(LessonFunction.Instance);
            // Across the 1.9 s between the two reads, the bubble must rise more than one unit and
            // its alpha must drop below 0.95.
            Assert.True(bubble.transform.position.y > startY + 1f);
            Assert.True(bubble.GetComponent<SpriteRenderer>().color.a < 0.95f);
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }
}
