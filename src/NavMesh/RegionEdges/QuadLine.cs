using System;
using System.Collections.Generic;
using NavMesh.Graph;
using NavMesh.GraphEdges;
using NavMesh.MathHelping;
using NavMesh.Regions;

namespace NavMesh.RegionEdges
{
    /// <summary>
    /// Merges the walkable cells of a span field into rectangles and builds two graphs of them: one
    /// node at the centre of each rectangle, and the line graph of the walls between them.
    /// </summary>
    public class QuadLine
    {
        private readonly SpanField _spanField;
        private readonly List<Quad> _quads = new List<Quad>();
        private readonly List<Wall> _walls = new List<Wall>();

        public EdgeNavigationGraph CenterNavigationGraph = new EdgeNavigationGraph();
        public NavigationGraph NavigationGraph = new NavigationGraph();

        /// <summary>
        /// Cells X0 to X1 and Z0 to Z1, both ends included, with the span taken in each.
        /// </summary>
        private class Quad
        {
            public int X0;
            public int Z0;
            public int X1;
            public int Z1;
            public List<Span[]> Rows = new List<Span[]>();
            public EdgeGraphNode Node;
            public List<EdgeGraphNode> WallNodes = new List<EdgeGraphNode>();

            public Span At(int x, int z)
            {
                return Rows[z - Z0][x - X0];
            }
        }

        private class Wall
        {
            public NodeWall NodeWall;
            public Quad A;
            public Quad B;
        }

        public QuadLine(SpanField spanField)
        {
            _spanField = spanField;
        }

        public NavigationGraph GetLineGraph()
        {
            MergeQuads();
            BuildCenterGraph();
            BuildLineGraph();
            return NavigationGraph;
        }

        /// <summary>
        /// From each span not yet taken, a rectangle grows along X, then row by row along Z, while
        /// every new cell has a free span within the step height of its neighbours in the rectangle.
        /// </summary>
        private void MergeQuads()
        {
            HashSet<Span> taken = new HashSet<Span>();
            for (int z = 0; z < _spanField.Depth; z++)
            {
                for (int x = 0; x < _spanField.Width; x++)
                {
                    foreach (Span start in _spanField.Cell(x, z))
                    {
                        if (taken.Contains(start))
                        {
                            continue;
                        }
                        List<Span> row = new List<Span> { start };
                        Span next;
                        while (x + row.Count < _spanField.Width && (next = Free(_spanField.Cell(x + row.Count, z), row[row.Count - 1], null, taken)) != null)
                        {
                            row.Add(next);
                        }
                        Quad quad = new Quad { X0 = x, Z0 = z, X1 = x + row.Count - 1, Z1 = z };
                        quad.Rows.Add(row.ToArray());
                        while (quad.Z1 + 1 < _spanField.Depth)
                        {
                            Span[] previous = quad.Rows[quad.Rows.Count - 1];
                            Span[] added = new Span[previous.Length];
                            for (int i = 0; i < added.Length && (i == 0 || added[i - 1] != null); i++)
                            {
                                added[i] = Free(_spanField.Cell(x + i, quad.Z1 + 1), previous[i], i > 0 ? added[i - 1] : null, taken);
                            }
                            if (added[added.Length - 1] == null)
                            {
                                break;
                            }
                            quad.Rows.Add(added);
                            quad.Z1++;
                        }
                        foreach (Span[] cells in quad.Rows)
                        {
                            taken.UnionWith(cells);
                        }
                        _quads.Add(quad);
                    }
                }
            }
        }

        /// <summary>
        /// The free span of the cell nearest in height to first, within the step height of first
        /// and of second when given; null when there is none.
        /// </summary>
        private static Span Free(List<Span> cell, Span first, Span second, HashSet<Span> taken)
        {
            Span best = null;
            foreach (Span span in cell)
            {
                if (!taken.Contains(span) && Reachable(span, first) && (second == null || Reachable(span, second)) &&
                    (best == null || Math.Abs(span.Height - first.Height) < Math.Abs(best.Height - first.Height)))
                {
                    best = span;
                }
            }
            return best;
        }

        private static bool Reachable(Span a, Span b)
        {
            return Math.Abs(a.Height - b.Height) <= SystemInfo.StepHeight;
        }

        /// <summary>
        /// A node at the centre of each rectangle, at its mean height; two rectangles are connected
        /// through their shared border when a cell on one side can be stepped to on the other.
        /// </summary>
        private void BuildCenterGraph()
        {
            float size = _spanField.CellSize;
            for (int i = 0; i < _quads.Count; i++)
            {
                Quad q = _quads[i];
                float height = 0f;
                foreach (Span[] cells in q.Rows)
                {
                    foreach (Span span in cells)
                    {
                        height += span.Height;
                    }
                }
                height /= (q.X1 - q.X0 + 1) * (q.Z1 - q.Z0 + 1);
                float minX = _spanField.Min.X + q.X0 * size, maxX = _spanField.Min.X + (q.X1 + 1) * size;
                float minZ = _spanField.Min.Z + q.Z0 * size, maxZ = _spanField.Min.Z + (q.Z1 + 1) * size;
                q.Node = CenterNavigationGraph.AddNode(new Vector3f((minX + maxX) / 2f, height, (minZ + maxZ) / 2f),
                    new Vector3f(minX, height, maxZ), new Vector3f(maxX, height, maxZ), new Vector3f(maxX, height, minZ), new Vector3f(minX, height, minZ), 1f, i);
            }
            foreach (Quad a in _quads)
            {
                foreach (Quad b in _quads)
                {
                    if (a.X1 + 1 == b.X0)
                    {
                        Connect(a, b, Math.Max(a.Z0, b.Z0), Math.Min(a.Z1, b.Z1), true);
                    }
                    if (a.Z1 + 1 == b.Z0)
                    {
                        Connect(a, b, Math.Max(a.X0, b.X0), Math.Min(a.X1, b.X1), false);
                    }
                }
            }
        }

        /// <summary>
        /// a lies before b along X (acrossX) or along Z; from and to are the cells they share
        /// along the border.
        /// </summary>
        private void Connect(Quad a, Quad b, int from, int to, bool acrossX)
        {
            bool open = false;
            for (int i = from; i <= to; i++)
            {
                open |= acrossX ? Reachable(a.At(a.X1, i), b.At(b.X0, i)) : Reachable(a.At(i, a.Z1), b.At(i, b.Z0));
            }
            if (!open)
            {
                return;
            }
            float size = _spanField.CellSize;
            float height = (a.Node.WorldPoint.Y + b.Node.WorldPoint.Y) / 2f;
            float border = acrossX ? _spanField.Min.X + b.X0 * size : _spanField.Min.Z + b.Z0 * size;
            float start = (acrossX ? _spanField.Min.Z : _spanField.Min.X) + from * size;
            float end = (acrossX ? _spanField.Min.Z : _spanField.Min.X) + (to + 1) * size;
            NodeWall wall = acrossX
                ? new NodeWall(new Vector3f(border, height, start), new Vector3f(border, height, end), NodeWall.EdgeType.vertical)
                : new NodeWall(new Vector3f(start, height, border), new Vector3f(end, height, border), NodeWall.EdgeType.horizontal);
            CenterNavigationGraph.ConnectNodes(a.Node, b.Node, wall);
            _walls.Add(new Wall { NodeWall = wall, A = a, B = b });
        }

        /// <summary>
        /// A node at the middle of each wall, joined to the nodes of the other walls of both
        /// rectangles that the wall lies between.
        /// </summary>
        private void BuildLineGraph()
        {
            for (int i = 0; i < _walls.Count; i++)
            {
                Wall wall = _walls[i];
                Vector3f p0 = wall.NodeWall.P0, p1 = wall.NodeWall.P1;
                EdgeGraphNode node = NavigationGraph.AddNode(new Vector3f((p0.X + p1.X) / 2f, (p0.Y + p1.Y) / 2f, (p0.Z + p1.Z) / 2f), i);
                foreach (Quad quad in new[] { wall.A, wall.B })
                {
                    foreach (EdgeGraphNode other in quad.WallNodes)
                    {
                        NavigationGraph.ConnectNodesBasic(other, node);
                    }
                    quad.WallNodes.Add(node);
                }
            }
        }
    }
}
