// Builds TitleScene as its scene file would: the managers (GameFunction, whose status stays
// isTitle, and the persistent LessonFunction) and the title's bubbles (TitleBubble), which rise
// and fade. No title menu script exists, so nothing leaves the title.
using UnityEngine;

public static class TitleScene
{
    public const int BubbleCount = 8;

    public static void Build()
    {
        Common.Managers();
        for (int i = 0; i < BubbleCount; i++)
        {
            global::Build.SpriteObj("TitleBubble" + i).At(-6f + i * 1.6f, -5f + (i % 3) * 0.5f).AddComponent<TitleBubble>();
        }
    }
}
