// Builds the scene End as its scene file would.
public static class EndScene
{
    public static void Build()
    {
    }
}
