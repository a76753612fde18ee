using NavMesh.MathHelping;

namespace NavMesh
{
    /// <summary>
    /// Settings read by the steps of NavigationMesh.Process, and the results they leave.
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// Triangles steeper than this are not walkable.
        /// </summary>
        public static float WalkableSlopeAngleDegrees = 45f;

        /// <summary>
        /// When false, the bounds are taken from BoundingBoxMin and BoundingBoxMax instead of the
        /// mesh.
        /// </summary>
        public static bool CalculateBoundingBox = true;
        public static Vector3f BoundingBoxMin;
        public static Vector3f BoundingBoxMax;

        public static bool IncludeFloor;
        public static float IncludedFloorBumper;
        public static float IncludedFloorHeight;

        /// <summary>
        /// Width and depth of a cell of the span field.
        /// </summary>
        public static float CellSize = 1f;

        /// <summary>
        /// Neighbouring cells whose heights differ by no more than this are walked between.
        /// </summary>
        public static float StepHeight = 0.5f;

        /// <summary>
        /// Seconds the last rasterization took.
        /// </summary>
        public static double Time_Rasterization;
    }
}
