/*
 * Runs the pipeline that builds the navigation mesh. The input geometry goes into MeshInput, which
 * is then rasterized into a RasterCube. QuadLine turns the resulting span field into the two
 * graphs these properties expose.
 */
using NavMesh.Geometry;
using NavMesh.Graph;
using NavMesh.GraphEdges;
using NavMesh.MathHelping;
using NavMesh.Mesh;
using NavMesh.RegionEdges;
using NavMesh.Regions;
using NavMesh.Utility;
using UnityEngine;

namespace NavMesh
{
    /// <summary>
    /// To hold a navigation mesh and all of its functions that are represented in the interface.
    /// </summary>
    public class NavigationMesh
    {
        //Mesh Input
        private MeshInput _meshInput = new MeshInput();
        private RasterCube _rasterCube = new RasterCube();

        //Outputs
        private QuadLine _quadLine;
        
        /// <summary>
        /// This can only be read after Process has run. Until then _quadLine is null, and reading
        /// the property throws.
        /// </summary>
        public NavigationGraph NavigationGraph
        {
            get
            {
                return _quadLine.NavigationGraph;
            }
        }

        //Render Modes

        public enum RenderMode
        {
            inputMesh,
            spanField,
            spanFieldGrouped,
            refinedRegions,
            lineGraph,
            refinedAndLine
        }

        public EdgeNavigationGraph CenterGraph
        {
            get { return _quadLine.CenterNavigationGraph; }
        }

        public void AddTerrain(Terrain terrain)
        {
            _meshInput.AddTerrain(terrain);
        }

        /// <summary>
        /// The order of the steps matters. The mesh input has to be set up before rasterization
        /// reads it, and the span field has to exist before QuadLine is built from it. Only the
        /// rasterization step is timed, and its duration is stored in
        /// SystemInfo.Time_Rasterization.
        /// </summary>
        public void Process(Vector3f[] vertices, int[] indices, bool useTerrains)
        {
            MeshInitialize(vertices, indices);
            // The static timer setup runs before any timer instance is created and started.
            HiPerformanceTimer.Initialize();
            HiPerformanceTimer hi = new HiPerformanceTimer();
            hi.Start();
            RasterInitialize(useTerrains);
            hi.Stop();
            SystemInfo.Time_Rasterization = hi.CurrentDuration;

            _quadLine = new QuadLine(_rasterCube.SpanField);
            // Builds the line graph from the span field. Both NavigationGraph and CenterGraph read
            // their results from this QuadLine.
            _quadLine.GetLineGraph();
        }

        /// <summary>
        /// Initializes the mesh input.
        /// </summary>
        private void MeshInitialize(Vector3f[] vertices, int[] indices)
        {
            _meshInput.Initialize(vertices, indices);
        }

        /// <summary>
        /// Initializes the rasterization algorithm
        /// </summary>
        /// <param name="useTerrains">should include the terrains</param>
        private void RasterInitialize(bool useTerrains)
        {
            _rasterCube.Initialize(_meshInput, useTerrains);
        }
    }
}
