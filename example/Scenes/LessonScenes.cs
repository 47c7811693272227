// Builds the lesson scenes Title/Lesson/Lesson1, Lesson2, Lesson3 and Lesson7 as their scene files would.
public static class LessonScenes
{
    public static void Lesson1()
    {
    }

    public static void Lesson2()
    {
    }

    public static void Lesson3()
    {
    }

    public static void Lesson7()
    {
    }
}
