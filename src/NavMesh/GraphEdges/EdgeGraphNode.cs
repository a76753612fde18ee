using System.Collections.Generic;
using NavMesh.MathHelping;

namespace NavMesh.GraphEdges
{
    /// <summary>
    /// A node of an EdgeNavigationGraph, with the open walls through which it is left.
    /// </summary>
    public class EdgeGraphNode
    {
        public int Id;
        public int RegionId;
        public Vector3f WorldPoint;
        public float PreferenceCost;
        public float Width;
        public float Height;
        public List<NodeWall> EmptyWalls = new List<NodeWall>();

        public EdgeGraphNode(Vector3f worldPoint, int id, int regionId)
        {
            WorldPoint = worldPoint;
            Id = id;
            RegionId = regionId;
        }

        public void AddEmptyWall(NodeWall wall)
        {
            EmptyWalls.Add(wall);
        }
    }
}
