/*
 * Builds a span field over the mesh input's bounding box and fills it with walkable surfaces. Each
 * walkable triangle is tested only at the centres of the cells inside its X and Z bounds, using
 * barycentric weights. Two scratch arrays keep the highest hit per cell, and one span is then
 * added for each cell that was hit. When terrains are used, they are sampled afterwards and add
 * further spans to the same cells.
 */
using System;
using NavMesh.Geometry;
using NavMesh.MathHelping;
using NavMesh.Mesh;
using UnityEngine;

namespace NavMesh.Regions
{
    /// <summary>
    /// Rasterizes the walkable triangles of the mesh input, and its terrains, into a span field.
    /// </summary>
    public class RasterCube
    {
        /// <summary>
        /// Null until Initialize runs; each call replaces it with a new field.
        /// </summary>
        public SpanField SpanField;

        /// <summary>
        /// Each cell whose centre lies under a walkable triangle gets a span at the highest such
        /// surface; with useTerrains each terrain adds a span at its height in the cells it covers.
        /// </summary>
        public void Initialize(MeshInput meshInput, bool useTerrains)
        {
            int width, depth;
            BoundingBox box = meshInput.BoundingBox;
            box.CalculateGridSize(SystemInfo.CellSize, out width, out depth);
            SpanField = new SpanField(width, depth, SystemInfo.CellSize, box.Min);

            MeshInfo mesh = meshInput.InitialVertexInfo;
            // Both arrays are indexed x + z * width; covered marks cells whose highest value is
            // real, so a first hit below zero still counts.
            float[] highest = new float[width * depth];
            bool[] covered = new bool[width * depth];
            // With an empty grid no triangle is tested, since Cell would still return 0 and index
            // an empty array.
            for (int t = 0; t < mesh.PrimitiveCount && covered.Length > 0; t++)
            {
                if (!meshInput.Walkable[t])
                {
                    continue;
                }
                // Triangle t reads indices 3t, 3t + 1 and 3t + 2; for example, t = 2 reads 6, 7
                // and 8.
                Vector3f v0 = mesh.VertexArray[mesh.IndicesArray[3 * t]];
                Vector3f v1 = mesh.VertexArray[mesh.IndicesArray[3 * t + 1]];
                Vector3f v2 = mesh.VertexArray[mesh.IndicesArray[3 * t + 2]];
                Vector3f triangleMin, triangleMax;
                BoundingBox.CalculateBoundsOfATriangle(v0, v1, v2, out triangleMin, out triangleMax);
                // Bounds beyond the grid are clamped onto its edge cells, whose centres then
                // decide coverage.
                for (int z = Cell(triangleMin.Z, box.Min.Z, depth); z <= Cell(triangleMax.Z, box.Min.Z, depth); z++)
                {
                    for (int x = Cell(triangleMin.X, box.Min.X, width); x <= Cell(triangleMax.X, box.Min.X, width); x++)
                    {
                        float height;
                        int i = x + z * width;
                        // Where triangles overlap a cell, only the highest surface is kept.
                        if (HeightAt(v0, v1, v2, SpanField.CellCenterX(x), SpanField.CellCenterZ(z), out height) && (!covered[i] || height > highest[i]))
                        {
                            covered[i] = true;
                            highest[i] = height;
                        }
                    }
                }
            }
            for (int i = 0; i < covered.Length; i++)
            {
                if (covered[i])
                {
                    // With width 4, i = 9 gives cell x = 1, z = 2.
                    SpanField.AddSpan(i % width, i / width, highest[i]);
                }
            }

            if (useTerrains)
            {
                foreach (Terrain terrain in meshInput.LevelTerrains)
                {
                    AddTerrain(terrain);
                }
            }
        }

        private void AddTerrain(Terrain terrain)
        {
            Vector3 origin = terrain.transform.position;
            Vector3 size = terrain.terrainData.size;
            for (int z = 0; z < SpanField.Depth; z++)
            {
                for (int x = 0; x < SpanField.Width; x++)
                {
                    Vector3 centre = new Vector3(SpanField.CellCenterX(x), origin.y, SpanField.CellCenterZ(z));
                    // Edges are included, and terrain spans are added alongside any mesh span
                    // already in the cell.
                    if (centre.x >= origin.x && centre.x <= origin.x + size.x && centre.z >= origin.z && centre.z <= origin.z + size.z)
                    {
                        // SampleHeight is relative to the terrain's position, so its Y is added.
                        SpanField.AddSpan(x, z, origin.y + terrain.SampleHeight(centre));
                    }
                }
            }
        }

        /// <summary>
        /// The cell of a coordinate, kept within the grid.
        /// </summary>
        private int Cell(float coordinate, float min, int cells)
        {
            // With CellSize 1 and min 2, coordinate 5.7 gives cell 3, and 1.5 clamps to 0.
            return Math.Max(0, Math.Min(cells - 1, (int)Math.Floor((coordinate - min) / SystemInfo.CellSize)));
        }

        /// <summary>
        /// The height of the triangle above the point (x, z), when the point lies in its X and Z
        /// outline.
        /// </summary>
        private static bool HeightAt(Vector3f v0, Vector3f v1, Vector3f v2, float x, float z, out float height)
        {
            height = 0f;
            // d is twice the signed area of the triangle seen from above; near zero, it has no
            // usable outline.
            float d = (v1.Z - v2.Z) * (v0.X - v2.X) + (v2.X - v1.X) * (v0.Z - v2.Z);
            if (Math.Abs(d) < Vector3f.Epsilon)
            {
                return false;
            }
            float a = ((v1.Z - v2.Z) * (x - v2.X) + (v2.X - v1.X) * (z - v2.Z)) / d;
            float b = ((v2.Z - v0.Z) * (x - v2.X) + (v0.X - v2.X) * (z - v2.Z)) / d;
            float c = 1f - a - b;
            height = a * v0.Y + b * v1.Y + c * v2.Y;
            // Centres lying on an edge count as inside, so cells on a seam between triangles are
            // not lost.
            return a >= -Vector3f.Epsilon && b >= -Vector3f.Epsilon && c >= -Vector3f.Epsilon;
        }
    }
}
