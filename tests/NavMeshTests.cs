/*
 * Builds floor and block geometry as two-triangle quads, runs NavigationMesh.Process over every
 * quad added so far and checks the resulting CenterGraph by node count, summed area, heights and
 * edges. Each test instance first sets the static SystemInfo options in its constructor;
 * individual tests then change bounds and floor options before processing. A last test checks the
 * VectorChar glyph table by entry counts only.
 */
using System.Collections.Generic;
using System.Linq;
using NavMesh;
using NavMesh.GraphEdges;
using NavMesh.MathHelping;
using Xunit;

// The navigation mesh through NavigationMesh.Process, and the glyph table.
public class NavMeshTests
{
    private readonly List<Vector3f> _vertices = new List<Vector3f>();
    private readonly List<int> _indices = new List<int>();

    /// <summary>
    /// xUnit builds a new instance for each test, so these static options are restored before every
    /// test even after a test changes them.
    /// </summary>
    public NavMeshTests()
    {
        SystemInfo.CalculateBoundingBox = true;
        SystemInfo.IncludeFloor = false;
        SystemInfo.IncludedFloorBumper = 0f;
        SystemInfo.IncludedFloorHeight = 0f;
        SystemInfo.CellSize = 1f;
        SystemInfo.StepHeight = 0.5f;
        SystemInfo.WalkableSlopeAngleDegrees = 45f;
    }

    // A quad of two triangles from (x0, y0, z0) to (x1, y1, z1), rising along X.
    private void Quad(float x0, float y0, float z0, float x1, float y1, float z1)
    {
        // The vertex lists grow across calls, so the indices are offset by the number of vertices
        // already present.
        int first = _vertices.Count;
        _vertices.AddRange(new[] { new Vector3f(x0, y0, z0), new Vector3f(x1, y1, z0), new Vector3f(x1, y1, z1), new Vector3f(x0, y0, z1) });
        _indices.AddRange(new[] { first, first + 1, first + 2, first, first + 2, first + 3 });
    }

    private EdgeNavigationGraph Process()
    {
        NavigationMesh mesh = new NavigationMesh();
        // Process is given all the geometry gathered so far, so calling it again after more quads
        // re-processes the whole scene.
        mesh.Process(_vertices.ToArray(), _indices.ToArray(), false);
        return mesh.CenterGraph;
    }

    private static float Area(EdgeNavigationGraph graph)
    {
        // Area is the sum of Width × Height over the nodes. For the 10 × 10 floor this gives 100.
        return graph.GraphNodeList.Sum(node => node.Width * node.Height);
    }

    [Fact]
    public void BlockSplitsTheWalkableArea()
    {
        Quad(0, 0, 0, 10, 0, 10);
        EdgeNavigationGraph open = Process();
        Assert.Single(open.GraphNodeList);
        Assert.Equal(100f, Area(open));

        // This is a block from x 4 to 6 with its top at y 2, plus two vertical faces at x 4 and x
        // 6. The expected three nodes are the floor on each side and the block top. The 2-unit
        // rise is above the 0.5 StepHeight, and no edges are expected.
        Quad(4, 2, 0, 6, 2, 10);
        Quad(4, 0, 0, 4, 2, 10);
        Quad(6, 2, 0, 6, 0, 10);
        EdgeNavigationGraph split = Process();
        Assert.Equal(3, split.GraphNodeList.Count);
        Assert.Empty(split.GraphEdges);
        Assert.Equal(new[] { 0f, 0f, 2f }, split.GraphNodeList.Select(node => node.WorldPoint.Y).OrderBy(y => y));

        // After removing a node, QuadGraphNodes is expected to equal the remaining nodes in Id
        // order.
        split.RemoveNode(split.GetNode(0));
        Assert.Equal(split.GraphNodeList.OrderBy(node => node.Id), split.QuadGraphNodes);
    }

    [Fact]
    public void TooSteepTriangleIsLeftOut()
    {
        Quad(0, 0, 0, 4, 0, 10);
        // The slope rises 1 over 2 units, about 26.6°, which is under the 45° limit. Its 2 × 10
        // area is kept, giving 40 + 20 = 60.
        Quad(4, 0, 0, 6, 1, 10);
        Assert.Equal(60f, Area(Process()));

        _vertices.Clear();
        _indices.Clear();
        Quad(0, 0, 0, 4, 0, 10);
        // The slope rises 4 over 2 units, about 63.4°, so only the flat 4 × 10 quad remains.
        Quad(4, 0, 0, 6, 4, 10);
        EdgeNavigationGraph steep = Process();
        Assert.Equal(40f, Area(steep));
        Assert.Single(steep.GraphNodeList);
    }

    [Fact]
    public void FloorOptionAddsTheFloorUnderTheBounds()
    {
        SystemInfo.CalculateBoundingBox = false;
        SystemInfo.BoundingBoxMin = new Vector3f(0, 0, 0);
        SystemInfo.BoundingBoxMax = new Vector3f(10, 1, 10);
        // Without the floor, only this 2 × 2 platform at y 1 is walkable, which gives area 4.
        Quad(2, 1, 2, 4, 1, 4);
        Assert.Equal(4f, Area(Process()));

        SystemInfo.IncludeFloor = true;
        EdgeNavigationGraph floored = Process();
        // The total of 100 includes the platform's 4, so the floor nodes cover the other 96. The
        // platform's rise of 1 exceeds StepHeight and no edge is expected to reach it.
        Assert.Equal(100f, Area(floored));
        EdgeGraphNode platform = floored.GraphNodeList.Single(node => node.WorldPoint.Y == 1f);
        Assert.DoesNotContain(floored.GraphEdges, edge => edge.IdNode1 == platform.Id || edge.IdNode2 == platform.Id);
    }

    [Fact]
    public void NeighbouringRectanglesShareAWallThatTheLineGraphCrosses()
    {
        Quad(0, 0, 0, 10, 0, 4);
        Quad(0, 0, 4, 4, 0, 8);
        NavigationMesh mesh = new NavigationMesh();
        mesh.Process(_vertices.ToArray(), _indices.ToArray(), false);
        EdgeGraphNode lower = mesh.CenterGraph.GraphNodeList.Single(node => node.Width == 10f);
        NodeWall wall = Assert.Single(lower.EmptyWalls);
        Assert.Equal(NodeWall.EdgeType.horizontal, wall.Type);
        Assert.Equal(4f, wall.Length);
        // The two rectangles meet along z 4 for x 0 to 4. The line graph's single node is expected
        // at X 2, the middle of that 4-unit wall.
        Assert.Equal(2f, Assert.Single(mesh.NavigationGraph.GraphNodeList).WorldPoint.X);
    }

    [Fact]
    public void GlyphsAreLinePairsAndMissingCharactersHaveNone()
    {
        Assert.Equal(4, VectorChar.data['T'].Length);
        Assert.Equal(18, VectorChar.data['%'].Length);
        // Characters with no glyph give null rather than an empty array.
        Assert.Null(VectorChar.data['a']);
        Assert.Null(VectorChar.data[' ']);
        Assert.Same(VectorChar.data, VectorChar.data);
    }
}
