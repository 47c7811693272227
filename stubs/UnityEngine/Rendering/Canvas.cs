// Stand-in for the Unity engine type UnityEngine.Canvas: the root of a UI; here it only keeps
// its sorting layer.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        private string sortingLayer = "Default";

        public string sortingLayerName
        {
            get { return sortingLayer; }
            set { sortingLayer = value ?? "Default"; }
        }
    }
}
