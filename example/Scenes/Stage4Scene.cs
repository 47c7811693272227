// Builds the scene Stage4 as its scene file would.
public static class Stage4Scene
{
    public static void Build()
    {
    }
}
