// Stand-in for the Unity engine: mouse input, a plain top-down camera and ray casts against boxes,
// holding only what the game's scripts use.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        // Set by the host, as the player's mouse would.
        public static Vector3 mousePosition;
        public static bool[] mouseButtons = new bool[3];

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button];
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }
    }

    public class Camera : Behaviour
    {
        // A top-down camera: the ray goes straight down from its height through x = screen x, z = screen y.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
        }
    }

    public abstract class Collider : Component
    {
        internal abstract bool Cross(Ray ray, out float distance);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        // Slab test of the ray against the box around the transform.
        internal override bool Cross(Ray ray, out float distance)
        {
            Vector3 c = transform.position;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 };
            float[] max = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
            float near = 0, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                        return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public static class Physics
    {
        // The nearest box, on a layer in the mask, that the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Collider collider in GameObject.all.Where(g => g.activeSelf && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider>()))
            {
                float distance;
                if (collider.Cross(ray, out distance) && distance <= best)
                {
                    best = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
