/*
 * Converts pairs of points into flat quad meshes for debug line drawing. AddLine collects endpoint
 * pairs up to a cap, then CreateLineGeometry splits them into batches, and each batch becomes one
 * DebugMesh in LineMeshes. Each line becomes four vertices and two triangles.
 */
using NavMesh.MathHelping;
using System;
using System.Collections.Generic;


namespace NavMesh.DebugRender {
  public class DebugLineMesh {
    private List<Vector3f> _linePoints = new List<Vector3f>();
    public List<DebugMesh> LineMeshes = new List<DebugMesh>();
    /// <summary>
    /// Full quad width. Each corner is offset by half of it in X and Y only, so quads lie parallel
    /// to the XY plane.
    /// </summary>
    private float _lineWidth = 0.0005f;

    public DebugLineMesh() {
    }

    public float LineWidth {
      get { return _lineWidth; }
      set { _lineWidth = value; }
    }

    public int NumberOfLines {
      get { return _linePoints.Count / 2; }
    }

    public void AddLine(Vector3f p0, Vector3f p1) {
      // The check runs before adding, so storage stops at 15002 points (7501 lines).
      if (_linePoints.Count > 15000)
        return;
      _linePoints.Add(p0);
      _linePoints.Add(p1);
    }

    public void CreateLineGeometry() {
      var start = 0;
      var done = false;
      while (!done) {
        // The batch size is even, so a line's two endpoints never fall into different batches.
        var count = 15250;
        if (count + start > _linePoints.Count) {
          count = _linePoints.Count - start;
          done = true;
        }
        var batch = _linePoints.GetRange(start, count);
        // An empty final batch adds no mesh, because the overload returns when it has no lines.
        CreateLineGeometry(batch);
        start += count;
      }
    }

    /// <summary>
    /// Appends to LineMeshes without clearing it or the stored points, so calling twice duplicates
    /// meshes.
    /// </summary>
    public void CreateLineGeometry(List<Vector3f> lineList) {
      var mesh = new DebugMesh();
      var lineCount = lineList.Count / 2;
      if (lineCount == 0)
        return;

      mesh.NumberOfVertices = lineCount * 4;
      mesh.VertexData = new Vector3f[mesh.NumberOfVertices];
      for (var i = 0; i < mesh.NumberOfVertices; i++) {
        mesh.VertexData[i] = default(Vector3f);
      }

      mesh.PrimitiveCount = lineCount * 2;
      mesh.IndexData = new int[mesh.PrimitiveCount * 3];

      var vertexOffset = 0;
      var indexOffset = 0;
      for (var i = 0; i < lineList.Count; i += 2) {
        AddLineQuad(lineList[i], lineList[i + 1], vertexOffset, indexOffset, ref mesh);
        vertexOffset += 4;
        indexOffset += 6;
      }
      LineMeshes.Add(mesh);
    }

    /// <summary>
    /// Corners 0 and 1 sit at p1 and corners 2 and 3 at p0; triangles (0,2,3) and (0,1,2) cover the
    /// quad. With the default width, halfWidth is 0.00025.
    /// </summary>
    private void AddLineQuad(Vector3f p0, Vector3f p1, int vertexOffset, int indexOffset, ref DebugMesh mesh) {
      var halfWidth = _lineWidth / 2f;

      mesh.VertexData[3 + vertexOffset] = p0 + new Vector3f(-halfWidth, -halfWidth, 0f);
      mesh.VertexData[2 + vertexOffset] = p0 + new Vector3f(halfWidth, -halfWidth, 0f);
      mesh.VertexData[1 + vertexOffset] = p1 + new Vector3f(halfWidth, halfWidth, 0f);
      mesh.VertexData[vertexOffset] = p1 + new Vector3f(-halfWidth, halfWidth, 0f);

      mesh.IndexData[indexOffset] = vertexOffset;
      mesh.IndexData[1 + indexOffset] = vertexOffset + 2;
      mesh.IndexData[2 + indexOffset] = vertexOffset + 3;
      mesh.IndexData[3 + indexOffset] = vertexOffset;
      mesh.IndexData[4 + indexOffset] = vertexOffset + 1;
      mesh.IndexData[5 + indexOffset] = vertexOffset + 2;
    }

    public class DebugMesh {
      public int NumberOfVertices;
      public Vector3f[] VertexData;
      public int PrimitiveCount;
      public int[] IndexData;

      public DebugMesh() {
      }
    }
  }
}
