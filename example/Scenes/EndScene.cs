// Builds the scene EndScene as its scene file would: the managers (GameFunction, LessonFunction)
// and, on a canvas, the black cover carrying Ending with the ending music, the skip button and its
// fill, the credits text that scrolls up, and the ending animations (backgrounds, shark, girl,
// seagulls, the flying mola whose presence lets the scene end on its own at 80 s).
using UnityEngine;
using UnityEngine.UI;
using B = global::Build;

public static class EndScene
{
    /// <summary>Where the credits start (anchored y) and how fast they rise; they stop past 375.</summary>
    public const float CreditsStart = -1200f;
    public const float CreditsSpeed = 20f;

    public static void Build()
    {
        Common.Managers();
        GameObject canvas = B.Canvas("Canvas").gameObject;
        GameObject[] backgrounds = { B.SpriteObj("endAniBG0"), B.SpriteObj("endAniBG1", null, false) };
        GameObject girl = B.SpriteObj("endAniGirl");
        B.Animator(girl);
        GameObject shark = B.SpriteObj("endAniShark", null, false);
        GameObject seagulls = B.SpriteObj("endAniSeagulls", null, false);
        GameObject flymola = B.SpriteObj("endAniFlymola", null, false);

        Text credits = B.Text("endtext", canvas);
        credits.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, CreditsStart);
        Image[] skip = { B.Image("skipBtn", canvas), B.Image("skipBtnFill", canvas) };

        Image cover = B.Image("EndingBlack", canvas);
        cover.gameObject.AddComponent<AudioSource>().clip = B.Clip("endingBGM", 90f);
        Ending ending = cover.gameObject.AddComponent<Ending>();
        ending.skipBtn = skip;
        ending.endAniBG = backgrounds;
        ending.endAniGirl = girl;
        ending.endAniShark = shark;
        ending.endAniSeagulls = seagulls;
        ending.endAniFlymola = flymola;
        ending.endtext = credits;
        ending.moveSpeed = CreditsSpeed;
    }
}
