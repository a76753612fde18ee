using NavMesh.GraphEdges;

namespace NavMesh.Graph
{
    /// <summary>
    /// The line graph of the walkable rectangles: a node at the middle of each wall between two
    /// rectangles, joined to the nodes of the other walls of the same rectangle.
    /// </summary>
    public class NavigationGraph : EdgeNavigationGraph
    {
    }
}
