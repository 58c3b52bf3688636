// Stand-in for the Unity engine's physics step (PhysX is not here): box colliders, raycasts.
using UnityEngine;

namespace StandIn
{
    public static class PhysicsStep
    {
        internal static void Step() { }

        internal static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            return false;
        }
    }
}
