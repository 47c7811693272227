// Stand-in for the Unity engine type UnityEngine.GraphicsBuffer. A script imports it with
// `using static` but uses nothing from it, so the type is empty.
namespace UnityEngine
{
    public sealed class GraphicsBuffer
    {
        private GraphicsBuffer()
        {
        }
    }
}
