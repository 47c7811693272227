// Builds the scene Stage5 as its scene file would.
public static class Stage5Scene
{
    public static void Build()
    {
    }
}
