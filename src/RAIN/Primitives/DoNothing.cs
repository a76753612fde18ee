/*
 * Holds the agent still. Each Execute computes a stop-moving steering from the agent's kinematic
 * and writes it straight onto the agent. Execute returns RUNNING, so the action never finishes by
 * itself; Start and Stop only succeed.
 */
using UnityEngine;
using RAIN.Action;
using RAIN.Core;
using RAIN.Motion.Instantaneous;

namespace RAIN.Primitives
{
    public class DoNothing : Action.Action
    {
        public const string ACTION_NAME = "DoNothing";

        public DoNothing()
        {
            actionName = ACTION_NAME;
        }

        public override ActionResult Start(Agent agent, float deltaTime)
        {
            return ActionResult.SUCCESS;
        }

        public override ActionResult Execute(Agent agent, float deltaTime)
        {
            SB_StopMoving stopMoving = new SB_StopMoving();
            Steering newSteering = stopMoving.Steer(agent.Kinematic);
            ApplyKinematicSteering(agent, newSteering);
            return ActionResult.RUNNING;
        }

        public override ActionResult Stop(Agent agent, float deltaTime)
        {
            return ActionResult.SUCCESS;
        }

        /// <summary>
        /// Velocity and angular velocity are assigned directly rather than accumulated, and the
        /// angular velocity goes into Rotation.
        /// </summary>
        private void ApplyKinematicSteering(Agent agent, Steering steering)
        {
            agent.Kinematic.Velocity = steering.Velocity;
            agent.Kinematic.Rotation = steering.AngularVelocity;
        }
    }
}
