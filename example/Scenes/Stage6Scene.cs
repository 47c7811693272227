// Builds the scene Stage6 as its scene file would.
public static class Stage6Scene
{
    public static void Build()
    {
    }
}
