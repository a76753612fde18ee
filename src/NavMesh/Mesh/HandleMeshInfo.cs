using System;
using System.Collections.Generic;
using NavMesh.Geometry;
using NavMesh.MathHelping;
using UnityEngine;

namespace NavMesh.Mesh
{
    public class MeshInfo
    {
        public Vector3f[] VertexArray;
        /// <summary>
        /// Indices 0-2 form triangle 0, 3-5 triangle 1, so triangle t starts at index 3t.
        /// </summary>
        public int[] IndicesArray; //every three consecutive indices form one triangle

        public MeshInfo() { }

        public int NumberOfVertices
        {
            get
            {
                if (VertexArray == null)
                {
                    return 0;
                }
                return VertexArray.Length;
            }
        }

        public int PrimitiveCount
        {
            get
            {
                if (IndicesArray == null)
                {
                    return 0;
                }
                return IndicesArray.Length / 3;
            }
        }
    }

    public class MeshInput
    {
        private MeshInfo _rasterizationMeshInfo = new MeshInfo();
        private MeshInfo _initialVertexInfo = new MeshInfo();

        private float _slopeAngle;

        public List<Terrain> LevelTerrains = new List<Terrain>();

        public bool[] Walkable; //per triangle walkability, adjacent to the triangle indices
        private BoundingBox _boundingBox;

        public MeshInput() { }

        public MeshInfo InitialVertexInfo
        {
            get { return _initialVertexInfo; }
        }

        public BoundingBox BoundingBox
        {
            get { return _boundingBox; }
        }

        public void AddTerrain(Terrain terrain)
        {
            LevelTerrains.Add(terrain);
        }

        public void Initialize(Vector3f[] vertices, int[] indices)
        {
            _slopeAngle = SystemInfo.WalkableSlopeAngleDegrees;
            _initialVertexInfo.VertexArray = vertices;
            _initialVertexInfo.IndicesArray = indices;
            _boundingBox = new BoundingBox();

            // The bounds are settled before the floor is added, so the floor is never part of
            // them; computed bounds are also written back to SystemInfo.
            if (SystemInfo.CalculateBoundingBox)
            {
                _boundingBox.CalculateBound(vertices, indices);
                SystemInfo.BoundingBoxMin = _boundingBox.Min;
                SystemInfo.BoundingBoxMax = _boundingBox.Max;
            }
            else
            {
                _boundingBox.Max = SystemInfo.BoundingBoxMax;
                _boundingBox.Min = SystemInfo.BoundingBoxMin;
            }

            if (SystemInfo.IncludeFloor)
            {
                int vertexLength = vertices.Length;
                int indicesLength = indices.Length;

                // Array.Resize allocates new arrays, so the caller's arrays stay unchanged and the
                // results are stored back below.
                Array.Resize(ref vertices, vertices.Length + 4);
                Array.Resize(ref indices, indices.Length + 6);
                float bumper = SystemInfo.IncludedFloorBumper;
                // Floor rectangle at IncludedFloorHeight, inset by the bumper on every side, e.g.
                // bounds X -10 to 10 with bumper 1 give X -9 to 9.
                vertices[vertexLength] = new Vector3f(_boundingBox.Max.X - bumper, SystemInfo.IncludedFloorHeight, _boundingBox.Max.Z - bumper);
                vertices[vertexLength + 1] = new Vector3f(_boundingBox.Max.X - bumper, SystemInfo.IncludedFloorHeight, _boundingBox.Min.Z + bumper);
                vertices[vertexLength + 2] = new Vector3f(_boundingBox.Min.X + bumper, SystemInfo.IncludedFloorHeight, _boundingBox.Min.Z + bumper);
                vertices[vertexLength + 3] = new Vector3f(_boundingBox.Min.X + bumper, SystemInfo.IncludedFloorHeight, _boundingBox.Max.Z - bumper);
                // Two triangles, (0,1,2) and (0,2,3), together cover the rectangle.
                indices[indicesLength] = vertexLength;
                indices[indicesLength + 1] = vertexLength + 1;
                indices[indicesLength + 2] = vertexLength + 2;
                indices[indicesLength + 3] =  vertexLength;
                indices[indicesLength + 4] = vertexLength + 2;
                indices[indicesLength + 5] = vertexLength + 3;
                _initialVertexInfo.VertexArray = vertices;
                _initialVertexInfo.IndicesArray = indices;
            }

            // Runs after the floor is added so the floor triangles are counted.
            DetermineWalkables();
        }

        /// <summary>
        /// Marks triangles as walkable or not, based on their normal angle. The walkables are corresponding to the index of the triangle, which can be calculated with index/3, so the triangle at index 0 is the first.
        /// </summary>
        private void DetermineWalkables()
        {
            // With no triangles Walkable is left unassigned.
            if (_initialVertexInfo.PrimitiveCount == 0)
            {
                return;
            }
            
            Walkable = new bool[_initialVertexInfo.PrimitiveCount]; //a walkable boolean for every triangle, the floor's included

            // Threshold is the cosine of the slope angle, e.g. 45 degrees gives about 0.707.
            float walkableSlope = (float) Math.Cos(Mathf.Deg2Rad*_slopeAngle);

            for (int i = 0; i < _initialVertexInfo.PrimitiveCount*3; i += 3)
            {
                //walkable triangles are selected by creating the cross product from their three vertices, then measuring the height of this normal, if it looks into a certain angle, the triangle is counted as walkable.
                Vector3f normal = Vector3f.CrossProduct(_initialVertexInfo.VertexArray[_initialVertexInfo.IndicesArray[i]], _initialVertexInfo.VertexArray[_initialVertexInfo.IndicesArray[i + 1]],
                _initialVertexInfo.VertexArray[_initialVertexInfo.IndicesArray[i + 2]]);

                // Checking both signs accepts a flat triangle whichever way its vertices are
                // wound.
                if (normal.Y > walkableSlope || -normal.Y  > walkableSlope) //taken a while to figure out, that this is "both ways"
                {
                    Walkable[i / 3] = true;
                }
            }

            if (SystemInfo.IncludeFloor)
            {
                // The last two entries are the floor triangles and are always walkable.
                Walkable[Walkable.Length - 1] = Walkable[Walkable.Length - 2] = true;
            }
        }
    }
}
