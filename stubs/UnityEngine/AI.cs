// Stand-in for the Unity engine: a NavMeshAgent on open ground (no mesh), moving in the plane.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private Vector3 destination;
        public float speed = 3.5f;
        public float acceleration = 8;
        public Vector3 velocity;
        public bool updateRotation = true;
        public bool updateUpAxis = true;

        public float remainingDistance => Vector2.Distance(transform.position, destination);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        // After Update: the velocity turns toward speed in the destination's direction, by at most
        // acceleration x deltaTime, and the object moves by it, stopping at the destination.
        internal void Move()
        {
            float distance = remainingDistance;
            Vector2 wanted = distance > 0 ? ((Vector2)destination - (Vector2)transform.position) * (speed / distance) : Vector2.zero;
            velocity = Vector2.MoveTowards(velocity, wanted, acceleration * Time.deltaTime);
            Vector2 step = (Vector2)velocity * Time.deltaTime;
            if (Vector2.Distance(step, Vector2.zero) < distance)
            {
                transform.position = (Vector2)transform.position + step;
            }
            else
            {
                transform.position = destination;
                velocity = Vector2.zero;
            }
        }
    }
}
