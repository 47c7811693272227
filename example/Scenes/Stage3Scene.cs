// Builds the scene Stage3 as its scene file would.
public static class Stage3Scene
{
    public static void Build()
    {
    }
}
