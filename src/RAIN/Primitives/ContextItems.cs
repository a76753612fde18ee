/*
 * Names the keys under which actions share data in an ActionContext, such as the target, path
 * graph, path and move target, and sets up the default dependencies between some of those keys.
 */
using RAIN.Action;

namespace RAIN.Primitives
{
    public static class ContextItems
    {
        public const string PATH_TO_TARGET = "pathtotarget";
        public const string PATHGRAPH = "pathgraph";
        public const string LOCALPATHGRAPH = "localpathgraph";
        public const string TARGET = "target";
        public const string FOCUS_OF_ATTENTION = "focus";
        public const string MOVEMENT_SPHERERADIUS = "movesphereradius";
        public const string MOVEMENT_CAPSULE = "movecapsule";
        public const string MOVE_TARGET = "movetarget";
        public const string DO_NOTHING = "donothing";
        public const string PATHCOLLIDERS = "pathcolliders";
        public const string PATHCOLLIDERBOUNDS = "pathcolliderbounds";
        public const string PRIORPATH = "priorpath";
        public const string DELTATIME = "dt";
        public const string VARIABLECONTEXT = "vc";
        public const string AGENT = "agent";

        /// <summary>
        /// Links PATH_TO_TARGET with TARGET and with PATHGRAPH, and TARGET with FOCUS_OF_ATTENTION.
        /// What a dependency does is defined by ActionContext.AddDependency.
        /// </summary>
        public static void SetupDefaultDependencies(ActionContext context)
        {
            context.AddDependency(ContextItems.PATH_TO_TARGET, ContextItems.TARGET);
            context.AddDependency(ContextItems.PATH_TO_TARGET, ContextItems.PATHGRAPH);
            context.AddDependency(ContextItems.TARGET, ContextItems.FOCUS_OF_ATTENTION);
        }
    }
}
