// Stand-in for Simple Waypoint System (SWS): waypoint paths and a mover that follows them over engine frames.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        internal Vector3[] Children()
        {
            Vector3[] points = new Vector3[transform.childCount];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = transform.GetChild(i).position;
            }
            return points;
        }

        internal virtual Vector3[] GetPoints()
        {
            return Children();
        }
    }

    public class BezierPathManager : PathManager
    {
        private Vector3[] points = new Vector3[0];

        public void CalculatePath()
        {
            Vector3[] nodes = Children();
            if (nodes.Length < 3)
            {
                points = nodes;
                return;
            }
            const int steps = 10;
            points = new Vector3[(nodes.Length - 1) * steps + 1];
            for (int i = 0; i < nodes.Length - 1; i++)
            {
                Vector3 p0 = nodes[i == 0 ? 0 : i - 1];
                Vector3 p1 = nodes[i];
                Vector3 p2 = nodes[i + 1];
                Vector3 p3 = nodes[i + 2 < nodes.Length ? i + 2 : i + 1];
                Vector3 c1 = p1 + (p2 - p0) * (1f / 6);
                Vector3 c2 = p2 - (p3 - p1) * (1f / 6);
                for (int s = 0; s < steps; s++)
                {
                    float t = (float)s / steps;
                    float u = 1 - t;
                    points[i * steps + s] = p1 * (u * u * u) + c1 * (3 * u * u * t) + c2 * (3 * u * t * t) + p2 * (t * t * t);
                }
            }
            points[points.Length - 1] = nodes[nodes.Length - 1];
        }

        internal override Vector3[] GetPoints()
        {
            return points;
        }
    }

    public class splineMove : MonoBehaviour
    {
        public enum LoopType
        {
            none,
            loop
        }

        public float speed;
        public PathManager pathContainer;
        public bool moveToPath;
        public LoopType loopType;

        private Vector3[] points;
        private int next;
        private bool moving;
        private bool paused;
        private float resumeTime;

        public void SetPath(PathManager newPath)
        {
            pathContainer = newPath;
            points = newPath.GetPoints();
            paused = false;
            moving = points.Length > 0;
            next = 0;
            if (moving && !moveToPath)
            {
                transform.position = points[0];
                next = 1;
            }
        }

        public void Pause(float seconds = 0)
        {
            paused = true;
            resumeTime = seconds > 0 ? Time.time + seconds : float.MaxValue;
        }

        public void Resume()
        {
            paused = false;
        }

        public void Stop()
        {
            moving = false;
            paused = false;
            points = null;
        }

        public void ChangeSpeed(float value)
        {
            speed = value;
        }

        private void Update()
        {
            if (paused && Time.time + 0.0001f >= resumeTime)
            {
                paused = false;
            }
            float step = speed * Time.deltaTime;
            while (moving && !paused && step > 0)
            {
                if (next >= points.Length)
                {
                    if (loopType == LoopType.loop)
                    {
                        transform.position = points[0];
                        next = 1;
                        return;
                    }
                    moving = false;
                    return;
                }
                Vector3 offset = points[next] - transform.position;
                float distance = offset.magnitude;
                if (distance > step)
                {
                    transform.position = transform.position + offset * (step / distance);
                    return;
                }
                transform.position = points[next];
                step -= distance;
                next++;
            }
        }
    }
}
