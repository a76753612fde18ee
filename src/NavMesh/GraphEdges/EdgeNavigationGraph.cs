/*
 * Keeps a graph of nodes keyed by integer id, with undirected edges between them. A node's id
 * comes from a counter that only ever increases, so ids are never reused. Edges are stored by the
 * ids of their two end nodes, and each one also holds a reference to this graph. Connecting two
 * nodes with a wall gives that wall to both nodes. Connection lookups scan the whole edge list.
 */
using System.Collections.Generic;
using NavMesh.MathHelping;

namespace NavMesh.GraphEdges
{
    public class EdgeNavigationGraph
    {
        /// <summary>
        /// Maps each node id to its node. Removed ids are gone from here, but the counter never
        /// hands them out again.
        /// </summary>
        public Dictionary<int, EdgeGraphNode> GraphNodes = new Dictionary<int, EdgeGraphNode>();
        private List<EdgeGraphNode> _graphNodeList = new List<EdgeGraphNode>();
        private bool _graphNodeListNeedsUpdate = true;

        public List<EdgeGraphEdge> GraphEdges = new List<EdgeGraphEdge>();

        private List<EdgeGraphNode> _quadGraphNodes = new List<EdgeGraphNode>();
        private bool _quadGraphNodesNeedUpdate = true;

        private int _nodeIdCounter = -1;

        /// <summary>
        /// The list is refilled from GraphNodes whenever the flag is set, and the same list
        /// instance is handed back on every call.
        /// </summary>
        public List<EdgeGraphNode> GraphNodeList
        {
            get
            {
                if (_graphNodeListNeedsUpdate)
                {
                    _graphNodeList.Clear();
                    foreach (EdgeGraphNode node in GraphNodes.Values)
                    {
                        _graphNodeList.Add(node);
                    }
                }
                return _graphNodeList;
            }
        }

        /// <summary>
        /// Returns the live nodes sorted by ascending id, which is the order they were added. The
        /// same list instance is reused on every call.
        /// </summary>
        public List<EdgeGraphNode> QuadGraphNodes
        {
            get
            {
                if (_quadGraphNodesNeedUpdate)
                {
                    _quadGraphNodes.Clear();
                    // Looks nodes up by every id given so far, in id order, passing over the ids
                    // of removed nodes.
                    for (int i = 0; i <= _nodeIdCounter; i++)
                    {
                        EdgeGraphNode node = GetNode(i);
                        if (node != null)
                        {
                            _quadGraphNodes.Add(node);
                        }
                    }
                }

                return _quadGraphNodes;
            }
        }

        //Nodes

        public bool ContainsNode(Vector3f worldPoint, out int nodeId)
        {
            foreach (EdgeGraphNode node in GraphNodes.Values)
            {
                if (Vector3f.PointsSame3D(worldPoint, node.WorldPoint))
                {
                    nodeId = node.Id;
                    return true;
                }
            }

            nodeId = -1;
            return false;
        }

        public EdgeGraphNode AddNode(Vector3f worldPoint, int regionId)
        {
            // The counter starts at -1, so the first node gets id 0. Each id is new, so
            // Dictionary.Add cannot hit a duplicate key.
            _nodeIdCounter++;
            EdgeGraphNode newNode = new EdgeGraphNode(worldPoint, _nodeIdCounter, regionId);
            GraphNodes.Add(newNode.Id, newNode);

            return newNode;
        }

        public EdgeGraphNode AddNode(Vector3f worldPoint, Vector3f upperLeft, Vector3f upperRight, Vector3f lowerRight, Vector3f lowerLeft, float preferenceCost,
            int regionId)
        {
            EdgeGraphNode node = AddNode(worldPoint, regionId);
            node.PreferenceCost = preferenceCost;
            // Width is the X spread from upperLeft to upperRight, and Height is the Z spread from
            // upperLeft to lowerLeft. For example, (2,0,5), (6,0,5) and (2,0,1) give a width of 4
            // and a height of 4.
            node.Width = System.Math.Abs(upperLeft.X - upperRight.X); //distance between first and second wallpoints
            node.Height = System.Math.Abs(upperLeft.Z - lowerLeft.Z);
            return node;
        }

        public void RemoveNode(EdgeGraphNode node)
        {
            // Only the dictionary entry is removed. Edges in GraphEdges that use this id are left
            // as they are.
            GraphNodes.Remove(node.Id);
        }

        public EdgeGraphNode GetNode(int id)
        {
            EdgeGraphNode resultNode;
            if (!GraphNodes.TryGetValue(id, out resultNode))
            {
                // An unknown or removed id gives null instead of throwing.
                return null;
            }

            return resultNode;
        }

        //Edges

        public void ConnectNodesBasic(EdgeGraphNode n0, EdgeGraphNode n1)
        {
            EdgeGraphEdge edge = new EdgeGraphEdge(n0.Id, n1.Id, this);
            GraphEdges.Add(edge);
        }

        public void ConnectNodes(EdgeGraphNode n0, EdgeGraphNode n1, NodeWall emptyWall)
        {
            EdgeGraphEdge edge = new EdgeGraphEdge(n0.Id, n1.Id, this);
            // The same NodeWall instance goes to both nodes, so a change made through one node
            // shows up in the other.
            n0.AddEmptyWall(emptyWall);
            n1.AddEmptyWall(emptyWall);
            GraphEdges.Add(edge);
        }


        public void ConnectNodes(EdgeGraphNode n0, EdgeGraphNode n1, Vector3f wallP0, Vector3f wallP1, NodeWall.EdgeType wallType)
        {
            NodeWall wall = new NodeWall();
            wall.P0 = wallP0;
            wall.P1 = wallP1;
            wall.Type = wallType;
            ConnectNodes(n0, n1, wall);
        }

        public bool NodesConnected(EdgeGraphNode n0, EdgeGraphNode n1)
        {
            int edgeIndex;
            return NodesConnected(n0, n1, out edgeIndex);
        }

        /// <summary>
        /// The order of n0 and n1 doesn't matter. The index returned is the first matching position
        /// in GraphEdges, or -1 if none matches.
        /// </summary>
        public bool NodesConnected(EdgeGraphNode n0, EdgeGraphNode n1, out int edgeIndex)
        {
            for (int i = 0; i < GraphEdges.Count; i++)
            {
                EdgeGraphEdge edge = GraphEdges[i];
                if ((n0.Id == edge.IdNode1 && n1.Id == edge.IdNode2) || (n1.Id == edge.IdNode1 && n0.Id == edge.IdNode2))
                {
                    edgeIndex = i;
                    return true;
                }
            }
            edgeIndex = -1;
            return false;
        }
    }
}
