// Registers a builder with the stand-in's SceneManager for every scene name the scripts load.
using UnityStandIn;

public static class Scenes
{
    /// <summary>LessonFunction.cheating, the scene's inspector value (from --cheat).</summary>
    public static bool Cheating;

    /// <summary>LessonFunction.LessonNo, which the title menu would have set (from --lesson).</summary>
    public static int LessonNo = 1;

    public static void RegisterAll()
    {
        Engine.RegisterScene("TitleScene", TitleScene.Build);
        Engine.RegisterScene("Stage1", Stage1Scene.Build);
        Engine.RegisterScene("Stage2", Stage2Scene.Build);
        Engine.RegisterScene("Stage3", Stage3Scene.Build);
        Engine.RegisterScene("Stage4", Stage4Scene.Build);
        Engine.RegisterScene("Stage5", Stage5Scene.Build);
        Engine.RegisterScene("Stage6", Stage6Scene.Build);
        Engine.RegisterScene("EndScene", EndScene.Build);
        Engine.RegisterScene("Title/Lesson/Lesson1", LessonScenes.Lesson1);
        Engine.RegisterScene("Title/Lesson/Lesson2", LessonScenes.Lesson2);
        Engine.RegisterScene("Title/Lesson/Lesson3", LessonScenes.Lesson3);
        Engine.RegisterScene("Title/Lesson/Lesson7", LessonScenes.Lesson7);
    }
}
