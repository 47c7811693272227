// Builds the scene Stage1 as its scene file would.
public static class Stage1Scene
{
    public static void Build()
    {
    }
}
