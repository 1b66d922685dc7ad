// Stand-in for the Unity engine's NavMeshAgent: each frame it walks its GameObject straight toward
// the destination at speed and stops within stoppingDistance; the whole ground is walkable.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public float remainingDistance;
        public Vector3 velocity;
        Vector3 destination;
        bool hasPath;
        bool stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            remainingDistance = (target - transform.position).magnitude;
            return true;
        }

        public void Stop()
        {
            stopped = true;
        }

        void Update()
        {
            velocity = Vector3.zero;
            if (!hasPath)
                return;
            Vector3 way = destination - transform.position;
            remainingDistance = way.magnitude;
            if (stopped || remainingDistance <= stoppingDistance)
                return;
            float step = Math.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance);
            velocity = way.normalized * speed;
            transform.position = transform.position + way.normalized * step;
            remainingDistance -= step;
        }
    }
}
