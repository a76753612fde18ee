/*
 * Moves an agent along a quad-field path by storing the next node position as the move target on
 * each tick. Once the path is exhausted or the target is close, the real target becomes the move
 * target. Start takes the graph and path from the context only when they are the quad-field
 * subtypes, and records the node nearest the agent as the current node. Execute fails until Start
 * has found both. Execute advances through the path with AdvanceNodeTarget while the current node
 * is reached or still nearest the agent, and sets an end flag when the path stops advancing. Stop
 * resets the node and the flag.
 */
using UnityEngine;
using RAIN.Action;
using RAIN.Core;

namespace RAIN.Primitives
{
    public class ChooseQuadFieldMoveTarget : Action.Action
    {
        public const string ACTION_NAME = "ChooseQuadFieldMoveTarget";

        public float closeEnoughDistance = 0.1f;

        private QuadFieldPathGraph myPathGraph;
        private QuadFieldPathToTarget myPathToTarget;
        /// <summary>
        /// Index of the current path node, -1 when unset; Execute moves it forward.
        /// </summary>
        private int myStartNode = -1;
        /// <summary>
        /// Once true, Execute keeps publishing the real target instead of path nodes.
        /// </summary>
        private bool myAtEnd;

        public ChooseQuadFieldMoveTarget()
        {
            actionName = ACTION_NAME;
        }

        public override ActionResult Start(Agent agent, float deltaTime)
        {
            myPathGraph = GetQuadFieldPathGraph();
            myPathToTarget = GetQuadFieldPathToTarget();

            // Cleared before the null check so a failed Start leaves no end flag from an earlier
            // run.
            myAtEnd = false;

            if (myPathGraph == null || myPathToTarget == null)
            {
                return ActionResult.FAILURE;
            }

            float ignore;
            float nodeMinHeight = agent.Kinematic.Position.y - agent.Kinematic.PathNodeTolerance;
            float nodeMaxHeight = agent.Kinematic.Position.y + agent.Kinematic.PathNodeTolerance;
            // The start node is the one nearest the agent within PathNodeTolerance above or below
            // its height.
            myStartNode = myPathGraph.FindNearestNodeWithinHeight(agent.Kinematic.Position, nodeMinHeight, nodeMaxHeight, out ignore);

            return ActionResult.SUCCESS;
        }

        public override ActionResult Execute(Agent agent, float deltaTime)
        {
            if (actionContext == null)
            {
                return ActionResult.FAILURE;
            }

            if (myPathGraph == null || myPathToTarget == null)
            {
                return ActionResult.FAILURE;
            }

            Kinematic targetKinematic = GetTargetKinematic();
            if (targetKinematic == null)
            {
                return ActionResult.FAILURE;
            }

            // At the end of the path or horizontally close to the target, the target kinematic
            // itself is published.
            if (myAtEnd || IsCloseToTarget(agent, targetKinematic.Position))
            {
                actionContext.AddContextItem<Kinematic>(ContextItems.MOVE_TARGET, targetKinematic);
            }
            else
            {
                int previousNode = myStartNode;

                // This is the current node's position, used as the move target when the loop below
                // does not run.
                Vector3 outTargetPosition = myPathGraph.NodePosition(myStartNode);

                float nodeMinHeight = agent.Kinematic.Position.y - agent.Kinematic.PathNodeTolerance;
                float nodeMaxHeight = agent.Kinematic.Position.y + agent.Kinematic.PathNodeTolerance;
                float ignore;
                int agentNode = myPathGraph.FindNearestNodeWithinHeight(agent.Kinematic.Position, nodeMinHeight, nodeMaxHeight, out ignore);

                // The loop advances while the current target point is already reached or the agent
                // is still nearest the current node; an agent standing on the current node forces
                // at least one advance.
                while (IsCloseToTarget(agent, outTargetPosition) || agentNode == myStartNode)
                {
                    previousNode = myStartNode;

                    myStartNode = myPathToTarget.AdvanceNodeTarget(myStartNode, agent.Kinematic.Position, closeEnoughDistance, out outTargetPosition);

                    // AdvanceNodeTarget returning the same node means it has no further node.
                    // Without this exit the loop would not end while the agent stays on that node.
                    if (myStartNode == previousNode)
                    {
                        myAtEnd = true;
                        break;
                    }
                }

                Kinematic kinematic = new Kinematic();
                kinematic.Position = outTargetPosition;
                actionContext.AddContextItem<Kinematic>(ContextItems.MOVE_TARGET, kinematic);
            }

            return ActionResult.SUCCESS;
        }

        public override ActionResult Stop(Agent agent, float deltaTime)
        {
            // Resets the node and end flag so the next Start begins the walk afresh.
            myStartNode = -1;
            myAtEnd = false;
            return ActionResult.SUCCESS;
        }

        /// <summary>
        /// The agent's height is copied into the target so only horizontal distance counts; a
        /// distance below closeEnoughDistance, or approximately equal to it, counts as close.
        /// </summary>
        private bool IsCloseToTarget(Agent agent, Vector3 targetPosition)
        {
            Vector3 pos2D = targetPosition;
            pos2D.y = agent.Kinematic.Position.y;
            float closeEnoughTest = (agent.Kinematic.Position - pos2D).magnitude;
            if(closeEnoughTest < closeEnoughDistance || Mathf.Approximately(closeEnoughTest, closeEnoughDistance))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the path only when it is the quad-field subtype; any other path yields null,
        /// which makes Start fail.
        /// </summary>
        private QuadFieldPathToTarget GetQuadFieldPathToTarget()
        {
            if(actionContext == null)
            {
                return null;
            }

            PathToTarget pttBase = actionContext.GetContextItem<PathToTarget>(ContextItems.PATH_TO_TARGET);
            if(pttBase == null)
            {
                return null;
            }

            if(pttBase is QuadFieldPathToTarget)
            {
                return (QuadFieldPathToTarget)pttBase;
            }

            return null;
        }

        /// <summary>
        /// Returns the graph only when it is the quad-field subtype, otherwise null.
        /// </summary>
        private QuadFieldPathGraph GetQuadFieldPathGraph()
        {
            if(actionContext == null)
            {
                return null;
            }

            PathGraph pathGraphBase = actionContext.GetContextItem<PathGraph>(ContextItems.PATHGRAPH);
            if(pathGraphBase == null)
            {
                return null;
            }

            if(pathGraphBase is QuadFieldPathGraph)
            {
                return (QuadFieldPathGraph)pathGraphBase;
            }

            return null;
        }

        /// <summary>
        /// A GameObject under TARGET is wrapped at its transform position; otherwise the stored
        /// Kinematic is returned, possibly null.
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
