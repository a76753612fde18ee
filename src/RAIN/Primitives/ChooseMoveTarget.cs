/*
 * Picks an intermediate point for the agent to steer toward and stores it in the action context as
 * the move target on each tick. Start reads the path graph and path from the context. When a path
 * exists, Start also builds path-following settings scaled from the agent's maximum speed. Execute
 * fails without those settings, so Start must run first with a path present. Execute uses the
 * target itself, flattened to the agent's height, when both share a nearest node or a sphere cast
 * toward it is clear; otherwise it uses a point computed along the path. Once the agent is
 * horizontally within closeEnoughDistance, Execute removes the move target and path from the
 * context and fails.
 */
using UnityEngine;
using RAIN.Action;
using RAIN.Core;

namespace RAIN.Primitives
{
    public class ChooseMoveTarget : Action.Action
    {
        public const string ACTION_NAME = "ChooseMoveTarget";

        /// <summary>
        /// Seconds of travel at maximum speed that give the path-following maxDistance; left at 0
        /// that distance is 0.
        /// </summary>
        public float lookAheadTime;
        /// <summary>
        /// Horizontal distance at or below which Execute treats the target as reached.
        /// </summary>
        public float closeEnoughDistance = 0.1f;
        /// <summary>
        /// Lets Execute head straight for the target when a sphere cast along the direct line hits
        /// nothing.
        /// </summary>
        public bool allowRaycast = true;
        public bool allowShortcuts;

        private SteeringPrimitives.SpatialRelation mySpatialRelation = SteeringPrimitives.SpatialRelation.IN_FRONT_OF;
        private PathGraph myPathGraph;
        private PathToTarget myPathToTarget;
        /// <summary>
        /// Null until Start finds a path; Execute fails while it is null.
        /// </summary>
        private SteeringPrimitives.PathFollowingProperties myPathFollowingProperties;

        public ChooseMoveTarget()
        {
            actionName = ACTION_NAME;
        }

        public override ActionResult Start(Agent agent, float deltaTime)
        {
            // With shortcuts the spatial relation is AHEAD instead of IN_FRONT_OF, as the flag
            // stands at each Start.
            if (allowShortcuts)
            {
                mySpatialRelation = SteeringPrimitives.SpatialRelation.AHEAD;
            }
            else
            {
                mySpatialRelation = SteeringPrimitives.SpatialRelation.IN_FRONT_OF;
            }

            // Cleared so that a Start without a path leaves Execute failing instead of reusing
            // settings from an earlier path.
            myPathFollowingProperties = null;

            myPathGraph = actionContext.GetContextItem<PathGraph>(ContextItems.PATHGRAPH);
            myPathToTarget = actionContext.GetContextItem<PathToTarget>(ContextItems.PATH_TO_TARGET);

            if(myPathToTarget != null)
            {
                // The start offset on the path is taken at the point nearest the agent's current
                // position.
                ConfigurePathFollowingProperties(myPathToTarget.GetPointNear(agent.Kinematic.Position), myPathToTarget.targetPath.totalDistance, agent.Kinematic.MaxSpeed);
            }

            return ActionResult.SUCCESS;
        }

        public override ActionResult Execute(Agent agent, float deltaTime)
        {
            if (actionContext == null)
            {
                return ActionResult.FAILURE;
            }

            if (myPathGraph == null)
            {
                return ActionResult.FAILURE;
            }

            if (myPathFollowingProperties == null)
            {
                return ActionResult.FAILURE;
            }

            Kinematic targetKinematic = GetTargetKinematic();
            if (targetKinematic == null)
            {
                return ActionResult.FAILURE;
            }

            // -1 marks a missing radius, which disables the sphere-cast branch because that branch
            // needs a radius above 0.
            float moveSphereRadius = -1;
            if (actionContext.ContextItemExists(ContextItems.MOVEMENT_SPHERERADIUS))
            {
                moveSphereRadius = actionContext.GetContextItem<float>(ContextItems.MOVEMENT_SPHERERADIUS);
            }

            bool found;
            Kinematic moveTargetKinematic = CalculateTargetKinematic(agent, targetKinematic.Position, myPathToTarget, moveSphereRadius, out found);
            if (found)
            {
                actionContext.AddContextItem<Kinematic>(ContextItems.MOVE_TARGET, moveTargetKinematic);
            }
            else
            {
                // Reaching the target clears both items so later readers of the context see no
                // pending move or path.
                actionContext.RemoveContextItem(ContextItems.MOVE_TARGET);
                actionContext.RemoveContextItem(ContextItems.PATH_TO_TARGET);

                myPathToTarget = null;

                return ActionResult.FAILURE;
            }

            return ActionResult.SUCCESS;
        }

        public override ActionResult Stop(Agent agent, float deltaTime)
        {
            return ActionResult.SUCCESS;
        }

        /// <summary>
        /// Derives all limits from the maximum speed; for example, maxVelocity 5 and lookAheadTime
        /// 2 give maxDistance 10, epsilon 0.25 and moveTargetMaxDistance 5.5.
        /// </summary>
        private void ConfigurePathFollowingProperties(float pathStart, float pathMaxDistance, float maxVelocity)
        {
            myPathFollowingProperties = new SteeringPrimitives.PathFollowingProperties();

            myPathFollowingProperties.activeSpatialRelation = mySpatialRelation;
            myPathFollowingProperties.startOnPath = pathStart;
            myPathFollowingProperties.maxDistance = maxVelocity * lookAheadTime;
            myPathFollowingProperties.maxAngle = 0.5f;
            myPathFollowingProperties.epsilon = maxVelocity / 20;
            myPathFollowingProperties.moveTargetMaxDistance = maxVelocity * 1.1f;
        }

        /// <summary>
        /// Returns null with found false only when the target is already close enough; every other
        /// case yields a position at the agent's height with found true.
        /// </summary>
        private Kinematic CalculateTargetKinematic(Agent agent, Vector3 targetPosition, PathToTarget path, float sphereRadius, out bool found)
        {
            found = false;

            RaycastHit rch;

            Vector3 pos = agent.Kinematic.Position;

            Vector3 direction = targetPosition - pos;
            float distance = direction.magnitude;

            // The target is moved to the agent's height so only horizontal distance counts; an
            // agent at (0,0,0) and a target at (3,5,4) give 5.
            Vector3 pos2D = targetPosition;
            pos2D.y = pos.y;
            float closeEnoughTest = (pos2D - pos).magnitude;
            // Mathf.Approximately also accepts a distance that equals the threshold within float
            // tolerance.
            if(closeEnoughTest < closeEnoughDistance || Mathf.Approximately(closeEnoughTest, closeEnoughDistance))
            {
                found = false;
                return null;
            }

            float distanceFromNodeToTarget;
            float checkDistance;
            // The agent's node is searched only within PathNodeTolerance above or below its
            // height. If it matches the target's nearest node, the agent heads straight for the
            // target.
            if (myPathGraph.FindNearestNodeWithinHeight(pos, pos.y - agent.Kinematic.PathNodeTolerance, pos.y + agent.Kinematic.PathNodeTolerance, true, out distanceFromNodeToTarget) ==
                myPathGraph.FindNearestNode(targetPosition, out checkDistance))
            {
                found = true;
            }
            else if (allowRaycast && sphereRadius > 0 && !Physics.SphereCast(pos, sphereRadius, direction, out rch, direction.magnitude))
            {
                // Reached when the sphere cast toward the target, over the full distance to it,
                // hits nothing.
                found = true;
            }
            else
            {
                // A throwaway kinematic at the agent's position is fed to the path-following step,
                // and the point it returns gets the agent's height.
                Kinematic dummy = new Kinematic();
                dummy.Position = pos;
                Vector3 calcTarget = SteeringPrimitives.CalculatePositionOnPath(dummy, path, myPathFollowingProperties, Time.deltaTime);
                pos2D = calcTarget;
                pos2D.y = pos.y;
                found = true;
            }

            // The result carries only a position.
            Kinematic kinematic = new Kinematic();
            kinematic.Position = pos2D;

            return kinematic;
        }

        /// <summary>
        /// A GameObject stored under TARGET takes priority and is wrapped in a new Kinematic at its
        /// transform position; otherwise the Kinematic stored under that key is returned, which may
        /// be null.
        /// </summary>
        protected Kinematic GetTargetKinematic()
        {
            Kinematic targetKinematic = null;
            GameObject targetObject = actionContext.GetContextItem<GameObject>(ContextItems.TARGET);
            if (targetObject != null)
            {
                targetKinematic = new Kinematic();
                targetKinematic.Position = targetObject.transform.position;
            }
            else
            {
                targetKinematic = actionContext.GetContextItem<Kinematic>(ContextItems.TARGET);
            }

            return targetKinematic;
        }
    }
}
