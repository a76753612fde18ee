// Stand-in for RAIN's core (RAIN.Core): the agent and its kinematic, path graphs, paths and the
// path-following step, written from the calls of src/RAIN/Primitives. Not RAIN itself: a path is
// given as its sequence of nodes, and no path is searched for.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Core
{
    public class Kinematic
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Vector3 Rotation;
        public float MaxSpeed;
        public float PathNodeTolerance;
    }

    public class Agent
    {
        public Kinematic Kinematic = new Kinematic();
    }

    public class PathGraph
    {
        private readonly List<Vector3> _nodes = new List<Vector3>();

        public int AddNode(Vector3 position)
        {
            _nodes.Add(position);
            return _nodes.Count - 1;
        }

        public Vector3 NodePosition(int node)
        {
            return _nodes[node];
        }

        public int FindNearestNode(Vector3 position, out float distance)
        {
            return FindNearestNodeWithinHeight(position, float.MinValue, float.MaxValue, out distance);
        }

        // -1 when no node lies between the heights.
        public int FindNearestNodeWithinHeight(Vector3 position, float minHeight, float maxHeight, out float distance)
        {
            int nearest = -1;
            distance = float.MaxValue;
            for (int i = 0; i < _nodes.Count; i++)
            {
                float d = (_nodes[i] - position).magnitude;
                if (_nodes[i].y >= minHeight && _nodes[i].y <= maxHeight && d < distance)
                {
                    nearest = i;
                    distance = d;
                }
            }
            return nearest;
        }

        // With fallBackToNearest, the nearest node at any height when none lies between them.
        public int FindNearestNodeWithinHeight(Vector3 position, float minHeight, float maxHeight, bool fallBackToNearest, out float distance)
        {
            int nearest = FindNearestNodeWithinHeight(position, minHeight, maxHeight, out distance);
            return nearest < 0 && fallBackToNearest ? FindNearestNode(position, out distance) : nearest;
        }
    }

    public class QuadFieldPathGraph : PathGraph
    {
    }

    // A graph of waypoints, each of which may have a local graph to move about it.
    public class BasicWaypointPathGraph : PathGraph
    {
        private readonly Dictionary<int, PathGraph> _localGraphs = new Dictionary<int, PathGraph>();

        public void SetGraphForNode(int node, PathGraph graph)
        {
            _localGraphs[node] = graph;
        }

        public PathGraph GraphForNode(int node)
        {
            PathGraph graph;
            return _localGraphs.TryGetValue(node, out graph) ? graph : null;
        }
    }

    // The line through the path's node positions, measured by the distance along it.
    public class TargetPath
    {
        private readonly Vector3[] _points;
        public readonly float totalDistance;

        internal TargetPath(Vector3[] points)
        {
            _points = points;
            for (int i = 1; i < points.Length; i++)
            {
                totalDistance += (points[i] - points[i - 1]).magnitude;
            }
        }

        internal float DistanceNear(Vector3 position)
        {
            float best = float.MaxValue, along = 0f, result = 0f;
            for (int i = 0; i < _points.Length; i++)
            {
                Vector3 segment = i + 1 < _points.Length ? _points[i + 1] - _points[i] : Vector3.zero;
                float length = segment.magnitude;
                float t = length > 0f ? Math.Clamp(Vector3.Dot(position - _points[i], segment) / length, 0f, length) : 0f;
                float d = (_points[i] + segment.normalized * t - position).magnitude;
                if (d < best)
                {
                    best = d;
                    result = along + t;
                }
                along += length;
            }
            return result;
        }

        internal Vector3 PositionAt(float distance)
        {
            for (int i = 0; i + 1 < _points.Length; i++)
            {
                Vector3 segment = _points[i + 1] - _points[i];
                if (distance <= segment.magnitude)
                {
                    return _points[i] + segment.normalized * Math.Max(distance, 0f);
                }
                distance -= segment.magnitude;
            }
            return _points[_points.Length - 1];
        }
    }

    public class PathToTarget
    {
        private readonly PathGraph _graph;
        private readonly int[] _nodes;
        public readonly TargetPath targetPath;

        public PathToTarget(PathGraph graph, params int[] nodes)
        {
            _graph = graph;
            _nodes = nodes;
            targetPath = new TargetPath(Array.ConvertAll(nodes, graph.NodePosition));
        }

        public int NodeCount()
        {
            return _nodes.Length;
        }

        public int GetNode(int index)
        {
            return _nodes[index];
        }

        public Vector3 GetNodeWorldPosition(int index)
        {
            return _graph.NodePosition(_nodes[index]);
        }

        // The distance along the path of its point nearest to the position.
        public float GetPointNear(Vector3 position)
        {
            return targetPath.DistanceNear(position);
        }
    }

    public class QuadFieldPathToTarget : PathToTarget
    {
        public QuadFieldPathToTarget(QuadFieldPathGraph graph, params int[] nodes) : base(graph, nodes)
        {
        }

        // The node after currentNode on the path and its position; the first node when
        // currentNode is not on it, the same node at the end.
        public int AdvanceNodeTarget(int currentNode, Vector3 position, float closeEnoughDistance, out Vector3 targetPosition)
        {
            int index = -1;
            for (int i = 0; i < NodeCount(); i++)
            {
                if (GetNode(i) == currentNode)
                {
                    index = i;
                }
            }
            int next = Math.Min(index + 1, NodeCount() - 1);
            targetPosition = GetNodeWorldPosition(next);
            return GetNode(next);
        }
    }

    public static class SteeringPrimitives
    {
        public enum SpatialRelation
        {
            IN_FRONT_OF,
            AHEAD
        }

        public class PathFollowingProperties
        {
            public SpatialRelation activeSpatialRelation;
            public float startOnPath;
            public float maxDistance;
            public float maxAngle;
            public float epsilon;
            public float moveTargetMaxDistance;
        }

        // The point maxDistance further along the path than the point nearest the kinematic, and
        // no further than the path's end.
        public static Vector3 CalculatePositionOnPath(Kinematic kinematic, PathToTarget path, PathFollowingProperties properties, float deltaTime)
        {
            TargetPath line = path.targetPath;
            return line.PositionAt(Math.Min(line.DistanceNear(kinematic.Position) + properties.maxDistance, line.totalDistance));
        }
    }
}
