// Stands in for the A* Pathfinding Project's AIPath and Seeker (plain stand-in: AIPath steers its object straight
// toward target on the ground plane at speed units a second, facing the way it goes; no path search).
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public float speed;
        public Transform target;

        void Update()
        {
            if (target == null || speed <= 0f) return;
            Vector3 to = target.position - transform.position;
            to.y = 0f;
            float dist = to.magnitude;
            if (dist < 0.01f) return;
            Vector3 step = to / dist * Mathf.Min(speed * Time.deltaTime, dist);
            CharacterController cc = GetComponent<CharacterController>();
            if (cc != null) cc.Move(step);
            else transform.position += step;
            transform.rotation = Quaternion.LookRotation(to);
        }
    }

    public class Seeker : MonoBehaviour { }
}
