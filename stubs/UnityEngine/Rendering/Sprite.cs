// Stand-in for the Unity engine type UnityEngine.Sprite: an image asset, known here only by
// its name (every sprite counts as one unit square).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Sprite()
        {
        }
    }
}
