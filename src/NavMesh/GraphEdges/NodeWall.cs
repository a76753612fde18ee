/*
 * Holds a wall segment between two points, P0 and P1, along with its orientation.
 */
using NavMesh.MathHelping;

namespace NavMesh.GraphEdges
{
    public class NodeWall
    {
        public enum EdgeType
        {
            undefined,
            horizontal,
            vertical
        }

        public EdgeType Type;

        public Vector3f P0 = new Vector3f();
        public Vector3f P1 = new Vector3f();

        /// <summary>
        /// Parameterless constructor to be generic for other classes.
        /// </summary>
        public NodeWall() { }

        public NodeWall(Vector3f p0, Vector3f p1, EdgeType type)
        {
            P0 = p0;
            P1 = p1;
            Type = type;
        }

        /// <summary>
        /// This is the straight-line distance between P0 and P1, measured in 3D.
        /// </summary>
        public float Length
        {
            get { return (P0 - P1).Length(); }
        }
    }
}
