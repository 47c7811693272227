// Stand-in for the Unity engine type UnityEngine.Gizmos (editor-only debug drawing): the
// colour and matrix are kept, lines are not drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
