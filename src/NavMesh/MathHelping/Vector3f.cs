using System;

namespace NavMesh.MathHelping
{
    /// <summary>
    /// A point or direction of the navigation mesh. A struct, so a changed copy leaves the original
    /// as it was.
    /// </summary>
    public struct Vector3f
    {
        /// <summary>
        /// Points closer than this count as the same.
        /// </summary>
        public const float Epsilon = 0.0001f;

        public float X;
        public float Y;
        public float Z;

        public Vector3f(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// 0 is X, 1 is Y and 2 is Z.
        /// </summary>
        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return X;
                    case 1:
                        return Y;
                    case 2:
                        return Z;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        public static Vector3f operator +(Vector3f a, Vector3f b)
        {
            return new Vector3f(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3f operator -(Vector3f a, Vector3f b)
        {
            return new Vector3f(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        /// Keeps the smaller of each coordinate, in place.
        /// </summary>
        public void Min(Vector3f other)
        {
            X = Math.Min(X, other.X);
            Y = Math.Min(Y, other.Y);
            Z = Math.Min(Z, other.Z);
        }

        /// <summary>
        /// Keeps the larger of each coordinate, in place.
        /// </summary>
        public void Max(Vector3f other)
        {
            X = Math.Max(X, other.X);
            Y = Math.Max(Y, other.Y);
            Z = Math.Max(Z, other.Z);
        }

        /// <summary>
        /// The unit normal of triangle abc, (b - a) x (c - a); zero for a degenerate triangle.
        /// </summary>
        public static Vector3f CrossProduct(Vector3f a, Vector3f b, Vector3f c)
        {
            Vector3f u = b - a;
            Vector3f v = c - a;
            Vector3f n = new Vector3f(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);
            float length = n.Length();
            return length > 0f ? new Vector3f(n.X / length, n.Y / length, n.Z / length) : n;
        }

        public static bool PointsSame3D(Vector3f a, Vector3f b)
        {
            return (a - b).Length() < Epsilon;
        }
    }
}
