/*
 * Tracks an axis-aligned box by folding vertices into its Min and Max corners, and derives grid
 * cell counts over X and Z.
 */
using NavMesh.MathHelping;
using UnityEngine;


namespace NavMesh.Geometry {
  public class BoundingBox {
    /// <summary>
    /// Min and Max start at opposite extremes, so the first folded point replaces both.
    /// </summary>
    public Vector3f Min = new Vector3f(float.MaxValue, float.MaxValue, float.MaxValue);
    public Vector3f Max = new Vector3f(-float.MaxValue, -float.MaxValue, -float.MaxValue);

    public BoundingBox() {
    }

    /// <summary>
    /// Neither overload resets the bounds, so repeated calls widen the existing box.
    /// </summary>
    public void CalculateBound(Vector3f[] verts) {
      if (verts.Length == 0)
        return;
      Min.Min(verts[0]);
      Max.Max(verts[0]);
      for (var i = 1; i < verts.Length; i++) {
        Min.Min (verts[i]);
        Max.Max (verts[i]);
      }
    }

    /// <summary>
    /// Only vertices named by indices count; repeated indices are harmless.
    /// </summary>
    public void CalculateBound(Vector3f[] verts, int[] indices) {
      for (var i = 0; i < indices.Length; i++) {
        Min.Min(verts[indices[i]]);
        Max.Max(verts[indices[i]]);
      }
    }

    public void CalculateGridSize(float cellSize, out int gridWidth, out int gridHeight) {
      CalculateGridSize(cellSize, Min, Max, out gridWidth, out gridHeight);
    }

    public static void CalculateGridSize(float cellSize, Vector3f currentMin, Vector3f currentMax, out int gridWidth, out int gridHeight) {
      if (cellSize == 0f) {
        gridWidth = gridHeight = 0;
        return;
      }

      // Components 0 and 2 are used, and adding 0.5 before truncation rounds to the nearest cell.
      // For example, an extent of 10 with cell size 0.3 gives 33.83, which becomes 33.
      gridWidth = (int)((currentMax[0] - currentMin[0]) / cellSize + 0.5f);
      gridHeight = (int)((currentMax[2] - currentMin[2]) / cellSize + 0.5f);
    }

    public static void CalculateBoundsOfATriangle(Vector3f v0, Vector3f v1, Vector3f v2, out Vector3f triangleMin, out Vector3f triangleMax) {
      triangleMin = v0; 
      triangleMax = v0;

      triangleMin.Min(v1);
      triangleMin.Min(v2);

      triangleMax.Max(v1);
      triangleMax.Max(v2);
    }
  }
}
