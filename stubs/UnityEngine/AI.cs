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
        public float stoppingDistance;
        public float radius = 0.5f;
        public float height = 2f;
        public bool updateRotation = true;
        public bool isStopped;
        Vector3 target;
        bool hasTarget;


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

        internal override void EngineTick(float dt)
        {
            if (!hasTarget || isStopped) return;
            Vector3 to = target - transform.position;
            to.y = 0;
            if (to.magnitude <= stoppingDistance || to.magnitude < 1e-4f) return;
            Vector3 step = Vector3.MoveTowards(transform.position, target, speed * dt) - transform.position;
            if (stoppingDistance > 0 && to.magnitude - step.magnitude < stoppingDistance)
                step = step.normalized * (to.magnitude - stoppingDistance);
            transform.position += step;
            if (updateRotation) transform.rotation = Quaternion.LookRotation(to);
        }
    }
}
