using System.Collections.Generic;
using NavMesh.MathHelping;

namespace NavMesh.Regions
{
    /// <summary>
    /// A walkable surface in one cell of the span field, at its height.
    /// </summary>
    public class Span
    {
        public int X;
        public int Z;
        public float Height;
    }

    /// <summary>
    /// A grid of cells over the X and Z of the bounding box; each cell holds the walkable surfaces
    /// found in it.
    /// </summary>
    public class SpanField
    {
        public readonly int Width;
        public readonly int Depth;
        public readonly float CellSize;
        public readonly Vector3f Min;
        private readonly List<Span>[] _cells;

        public SpanField(int width, int depth, float cellSize, Vector3f min)
        {
            Width = width;
            Depth = depth;
            CellSize = cellSize;
            Min = min;
            _cells = new List<Span>[width * depth];
            for (int i = 0; i < _cells.Length; i++)
            {
                _cells[i] = new List<Span>();
            }
        }

        public int SpanCount
        {
            get
            {
                int count = 0;
                foreach (List<Span> cell in _cells)
                {
                    count += cell.Count;
                }
                return count;
            }
        }

        public List<Span> Cell(int x, int z)
        {
            return _cells[x + z * Width];
        }

        public void AddSpan(int x, int z, float height)
        {
            Cell(x, z).Add(new Span { X = x, Z = z, Height = height });
        }

        /// <summary>
        /// World X of the centre of column x; CellCenterZ likewise for row z.
        /// </summary>
        public float CellCenterX(int x)
        {
            return Min.X + (x + 0.5f) * CellSize;
        }

        public float CellCenterZ(int z)
        {
            return Min.Z + (z + 0.5f) * CellSize;
        }
    }
}
