// Builds the scene Stage2 as its scene file would.
public static class Stage2Scene
{
    public static void Build()
    {
    }
}
