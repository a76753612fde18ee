// Stand-in for RAIN's core (RAIN.Motion.Instantaneous): the stop behaviour that DoNothing steers
// with. Not RAIN itself.
using RAIN.Core;
using UnityEngine;

namespace RAIN.Motion.Instantaneous
{
    public class Steering
    {
        public Vector3 Velocity;
        public Vector3 AngularVelocity;
    }

    public class SB_StopMoving
    {
        // No velocity and no turning: the kinematic stops.
        public Steering Steer(Kinematic kinematic)
        {
            return new Steering();
        }
    }
}
