/*
 * Stand-in for the Unity engine's navigation agent. There is no navigation mesh here: each frame
 * an enabled, running agent with a destination moves its object straight toward it at its speed,
 * turns it to face the way it goes, and stops at stoppingDistance.
 */
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float angularSpeed = 120f;
        public float stoppingDistance;
        public float radius = 0.5f;
        public float height = 2f;
        public bool updateRotation = true;
        public bool isStopped;
        Vector3 target;
        bool hasTarget;

        public bool hasPath => hasTarget;
        public bool pathPending => false;
        public Vector3 destination { get => hasTarget ? target : transform.position; set => SetDestination(value); }
        public float remainingDistance => hasTarget ? Vector3.Distance(transform.position, target) : 0f;
        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 position)
        {
            target = position; hasTarget = true;
            return true;
        }
        public bool Warp(Vector3 position)
        {
            transform.position = position; hasTarget = false;
            return true;
        }
        public void Stop() => isStopped = true;
        public void Resume() => isStopped = false;
        public void ResetPath() => hasTarget = false;

        internal override void EngineTick(float dt)
        {
            velocity = Vector3.zero;
            if (!hasTarget || isStopped) return;
            Vector3 to = target - transform.position;
            to.y = 0;
            if (to.magnitude <= stoppingDistance || to.magnitude < 1e-4f) return;
            Vector3 step = Vector3.MoveTowards(transform.position, target, speed * dt) - transform.position;
            if (stoppingDistance > 0 && to.magnitude - step.magnitude < stoppingDistance)
                step = step.normalized * (to.magnitude - stoppingDistance);
            transform.position += step;
            velocity = dt > 0 ? step / dt : Vector3.zero;
            if (updateRotation) transform.rotation = Quaternion.LookRotation(to);
        }
    }
}
