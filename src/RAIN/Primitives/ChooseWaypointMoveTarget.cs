/*
 * Leads the agent through a waypoint path one node at a time. For each waypoint it stores the
 * world position as the move target and that node's local graph under LOCALPATHGRAPH; at the end,
 * the real target becomes the move target. Start needs a non-empty path and a
 * BasicWaypointPathGraph; otherwise it marks the end and fails. Execute finds the graph node
 * nearest the agent and skips every waypoint whose node the agent is already on. After the last
 * waypoint is reached, each tick republishes the real target.
 */
using UnityEngine;

using RAIN.Action;
using RAIN.Core;

namespace RAIN.Primitives
{
    public class ChooseWaypointMoveTarget : Action.Action
    {
        public const string ACTION_NAME = "ChooseWaypointMoveTarget";

        private PathToTarget myWaypointPath;
        private BasicWaypointPathGraph myPathGraph;

        /// <summary>
        /// Position within the path; myCurrentNodeIndex holds the graph node of that waypoint.
        /// </summary>
        private int myCurrentWaypoint = -1;
        private int myCurrentNodeIndex = -1;
        private bool myAtEnd = false;

        public ChooseWaypointMoveTarget()
        {
            actionName = ACTION_NAME;
        }

        public override ActionResult Start(Agent agent, float deltaTime)
        {
            myWaypointPath = actionContext.GetContextItem<PathToTarget>(ContextItems.PATH_TO_TARGET);
            // Null if the context graph is not a BasicWaypointPathGraph.
            myPathGraph = actionContext.GetContextItem<PathGraph>(ContextItems.PATHGRAPH) as BasicWaypointPathGraph;
            myAtEnd = false;

            // Each Start restarts from the first waypoint.
            myCurrentWaypoint = 0;

            if (myWaypointPath != null && myWaypointPath.NodeCount() > 0 && myPathGraph != null)
            {
                myCurrentNodeIndex = myWaypointPath.GetNode(myCurrentWaypoint);
                actionContext.AddContextItem<PathGraph>(ContextItems.LOCALPATHGRAPH, myPathGraph.GraphForNode(myCurrentNodeIndex));

                // The first waypoint is the move target until the agent reaches its node.
                Kinematic kinematic = new Kinematic();
                kinematic.Position = myWaypointPath.GetNodeWorldPosition(myCurrentWaypoint);
                actionContext.AddContextItem<Kinematic>(ContextItems.MOVE_TARGET, kinematic);
                return ActionResult.SUCCESS;
            }

            // With no usable path or graph the end is marked so Execute would go straight to the
            // real target.
            myAtEnd = true;
            return ActionResult.FAILURE;
        }

        public override ActionResult Execute(Agent agent, float deltaTime)
        {
            if (actionContext == null)
            {
                return ActionResult.FAILURE;
            }

            if (myWaypointPath == null)
            {
                return ActionResult.FAILURE;
            }

            if (myPathGraph == null)
            {
                return ActionResult.FAILURE;
            }

            if (!myAtEnd)
            {
                // Kept so the context is updated only when the waypoint changes.
                int oldNodeIndex = myCurrentNodeIndex;

                float distanceFromNodeToTarget;
                int nodeIndex = myPathGraph.FindNearestNode(agent.Kinematic.Position, out distanceFromNodeToTarget);

                // With path nodes [7, 3, 9] and the agent nearest node 7 at waypoint 0, the loop
                // moves to waypoint 1 (node 3) and stops there. The count check keeps the index
                // inside the path.
                while (nodeIndex == myCurrentNodeIndex && myWaypointPath.NodeCount() > myCurrentWaypoint + 1)
                {
                    myCurrentWaypoint++;
                    myCurrentNodeIndex = myWaypointPath.GetNode(myCurrentWaypoint);
                }

                // Still matching after the loop means the agent is on the last waypoint's node.
                if (nodeIndex == myCurrentNodeIndex)
                {
                    myAtEnd = true;
                }
                else if(oldNodeIndex != myCurrentNodeIndex)
                {
                    // Runs only after an advance; otherwise the earlier move target and local
                    // graph stay in place.
                    actionContext.AddContextItem<PathGraph>(ContextItems.LOCALPATHGRAPH, myPathGraph.GraphForNode(myCurrentNodeIndex));

                    Kinematic kinematic = new Kinematic();
                    kinematic.Position = myWaypointPath.GetNodeWorldPosition(myCurrentWaypoint);

                    actionContext.AddContextItem<Kinematic>(ContextItems.MOVE_TARGET, kinematic);
                }
            }

            if (myAtEnd)
            {
                // Refreshed on every tick, so a moving target is followed.
                Kinematic kinematic = GetTargetKinematic();
                actionContext.AddContextItem<Kinematic>(ContextItems.MOVE_TARGET, kinematic);
            }

            return ActionResult.SUCCESS;
        }

        public override ActionResult Stop(Agent agent, float deltaTime)
        {
            return ActionResult.SUCCESS;
        }

        /// <summary>
        /// A GameObject under TARGET is wrapped at its transform position; otherwise the stored
        /// Kinematic is returned, possibly null.
        /// </summary>
        private Kinematic GetTargetKinematic()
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
