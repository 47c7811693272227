// Stand-in for the Unity engine namespace UnityEngine.EventSystems. A script imports it but
// uses nothing from it; this placeholder only makes the namespace exist.
namespace UnityEngine.EventSystems
{
    internal static class NamespacePlaceholder
    {
    }
}
