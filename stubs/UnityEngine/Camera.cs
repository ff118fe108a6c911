// Stand-in for Unity's Camera (plain stand-in: a simple perspective or orthographic projection onto the 1280x720 Screen).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float OrthographicSize = 5f;

        public bool orthographic;
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera c in EngineHost.ActiveComponents<Camera>())
                {
                    if (!c.enabled) continue;
                    // Picks a camera by the object name "Main Camera" and otherwise falls back to
                    // the first enabled one, where Unity looks for the MainCamera tag and gives
                    // null if no camera carries it.
                    if (c.gameObject.name == "Main Camera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        // Pixels per world unit at distance z in front of the camera.
        float Scale(float z)
        {
            if (orthographic) return Screen.height / 2f / OrthographicSize;
            return (float)(Screen.height / 2f / Math.Tan(fieldOfView * Math.PI / 360.0)) / z;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = position - transform.position;
            float z = Vector3.Dot(v, transform.forward), k = Scale(z);
            return new Vector3(Screen.width / 2f + Vector3.Dot(v, transform.right) * k, Screen.height / 2f + Vector3.Dot(v, transform.up) * k, z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float k = Scale(position.z);
            return transform.position + transform.forward * position.z + transform.right * ((position.x - Screen.width / 2f) / k)
                + transform.up * ((position.y - Screen.height / 2f) / k);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
            Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, (p - transform.position).normalized);
        }
    }
}
