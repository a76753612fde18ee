namespace NavMesh.GraphEdges
{
    /// <summary>
    /// An undirected edge between two nodes of a graph, by their ids.
    /// </summary>
    public class EdgeGraphEdge
    {
        public int IdNode1;
        public int IdNode2;
        private EdgeNavigationGraph _graph;

        public EdgeGraphEdge(int idNode1, int idNode2, EdgeNavigationGraph graph)
        {
            IdNode1 = idNode1;
            IdNode2 = idNode2;
            _graph = graph;
        }

        public EdgeGraphNode Node1
        {
            get { return _graph.GetNode(IdNode1); }
        }

        public EdgeGraphNode Node2
        {
            get { return _graph.GetNode(IdNode2); }
        }
    }
}
