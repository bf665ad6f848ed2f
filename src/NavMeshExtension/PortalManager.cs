using UnityEngine;
using System.Collections.Generic;

namespace NavMeshExtension
{
    /// <summary>
    /// Holds the scene's portals, each an entry and an exit transform; an agent at an entry is
    /// warped to its exit.
    /// </summary>
    public class PortalManager : MonoBehaviour
    {
        public Transform[] entries;
        public Transform[] exits;

        /// <summary>
        /// The path as pairs, for each leg the point to warp to and the point to walk to: a single
        /// leg from start to end, unless going through portals needs less walking.
        /// </summary>
        public static Vector3[] GetPath(Vector3 start, Vector3 end)
        {
            PortalManager manager = FindObjectOfType(typeof(PortalManager)) as PortalManager;
            int count = manager == null ? 0 : manager.entries.Length;

            // Least walking to stand at each portal's exit; index count stands for the start.
            float[] walked = new float[count + 1];
            int[] cameFrom = new int[count + 1];
            bool[] done = new bool[count + 1];
            for (int i = 0; i < count; i++)
                walked[i] = Mathf.Infinity;

            float best = Vector3.Distance(start, end);
            int last = count;
            while (true)
            {
                int at = -1;
                for (int i = 0; i <= count; i++)
                    if (!done[i] && (at < 0 || walked[i] < walked[at]))
                        at = i;
                if (at < 0 || walked[at] >= best)
                    break;
                done[at] = true;

                Vector3 from = at == count ? start : manager.exits[at].position;
                if (walked[at] + Vector3.Distance(from, end) < best)
                {
                    best = walked[at] + Vector3.Distance(from, end);
                    last = at;
                }
                for (int i = 0; i < count; i++)
                {
                    float through = walked[at] + Vector3.Distance(from, manager.entries[i].position);
                    if (!done[i] && through < walked[i])
                    {
                        walked[i] = through;
                        cameFrom[i] = at;
                    }
                }
            }

            List<Vector3> path = new List<Vector3>();
            Vector3 walkTo = end;
            for (int at = last; ; at = cameFrom[at])
            {
                path.InsertRange(0, new Vector3[] { at == count ? start : manager.exits[at].position, walkTo });
                if (at == count)
                    return path.ToArray();
                walkTo = manager.entries[at].position;
            }
        }
    }
}
