/*
 * Checks RAIN's context dependency rule and its move-target actions on a per-test Agent and
 * ActionContext. The target sits at (8, 0, 6), which is also the last node of the shared four-node
 * route. Follow starts an action and ticks it, moving the agent up to one unit a tick towards
 * whatever MOVE_TARGET the action publishes. Results are read back from the context items. Items
 * must be added in dependency order: a graph or target is added before the path that depends on
 * it, because re-adding the graph removes the path.
 */
using System.Collections.Generic;
using System.Linq;
using RAIN.Action;
using RAIN.Core;
using RAIN.Primitives;
using UnityEngine;
using Xunit;

// The RAIN actions and the context's dependency rule.
public class RainTests
{
    private readonly Agent _agent = new Agent();
    private readonly ActionContext _context = new ActionContext();
    private readonly Kinematic _target = new Kinematic();

    public RainTests()
    {
        // The agent's maximum speed of 2 and node tolerance of 1 are the numbers the expected
        // targets below are derived from.
        _agent.Kinematic.MaxSpeed = 2f;
        _agent.Kinematic.PathNodeTolerance = 1f;
        _target.Position = new Vector3(8, 0, 6);
        ContextItems.SetupDefaultDependencies(_context);
        _context.AddContextItem<Kinematic>(ContextItems.TARGET, _target);
    }

    // A route of four nodes from the origin to the target, set as the path.
    private void Route(PathGraph graph, PathToTarget path)
    {
        // The graph must go in before the path. Adding PATHGRAPH again afterwards removes
        // PATH_TO_TARGET.
        _context.AddContextItem<PathGraph>(ContextItems.PATHGRAPH, graph);
        _context.AddContextItem<PathToTarget>(ContextItems.PATH_TO_TARGET, path);
    }

    private static int[] Nodes(PathGraph graph)
    {
        // The route is (0,0,0), (4,0,0), (4,0,6) and (8,0,6), which is 4 + 6 + 4 = 14 units long
        // and ends on the target.
        return new[] { graph.AddNode(new Vector3(0, 0, 0)), graph.AddNode(new Vector3(4, 0, 0)), graph.AddNode(new Vector3(4, 0, 6)), graph.AddNode(new Vector3(8, 0, 6)) };
    }

    // Ticks the action, moving the agent one unit a tick towards each move target; the targets
    // published on the way.
    private List<Vector3> Follow(RAIN.Action.Action action)
    {
        List<Vector3> targets = new List<Vector3>();
        action.actionContext = _context;
        Assert.Equal(ActionResult.SUCCESS, action.Start(_agent, 0.5f));
        // The loop stops on a non-SUCCESS result, on arrival within 0.1, or after 40 ticks. At one
        // unit a tick, the 14-unit route needs about 14 ticks.
        for (int i = 0; i < 40 && action.Execute(_agent, 0.5f) == ActionResult.SUCCESS && Vector3.Distance(_agent.Kinematic.Position, _target.Position) > 0.1f; i++)
        {
            // MOVE_TARGET is read before the move, so each recorded target is the one the action
            // chose for that tick.
            Vector3 moveTarget = _context.GetContextItem<Kinematic>(ContextItems.MOVE_TARGET).Position;
            Vector3 way = moveTarget - _agent.Kinematic.Position;
            _agent.Kinematic.Position += way.magnitude <= 1f ? way : way.normalized;
            targets.Add(moveTarget);
        }
        Assert.True(Vector3.Distance(_agent.Kinematic.Position, _target.Position) <= 0.1f);
        return targets;
    }

    [Fact]
    public void ChangingAnItemRemovesWhatDependsOnIt()
    {
        PathGraph graph = new PathGraph();
        _context.AddContextItem<string>(ContextItems.FOCUS_OF_ATTENTION, "deer");
        _context.AddContextItem<Kinematic>(ContextItems.TARGET, _target);
        Route(graph, new PathToTarget(graph, Nodes(graph)));
        _context.AddContextItem<PathGraph>(ContextItems.PATHGRAPH, graph);
        // Re-adding the graph dropped the path that depended on it.
        Assert.False(_context.ContextItemExists(ContextItems.PATH_TO_TARGET));
        Route(graph, new PathToTarget(graph, Nodes(graph)));
        // Removing the focus also removes TARGET and, through it, the path. The graph does not
        // depend on either and stays.
        _context.RemoveContextItem(ContextItems.FOCUS_OF_ATTENTION);
        Assert.False(_context.ContextItemExists(ContextItems.TARGET));
        Assert.False(_context.ContextItemExists(ContextItems.PATH_TO_TARGET));
        Assert.True(_context.ContextItemExists(ContextItems.PATHGRAPH));
        // The item exists, but asking for it as the wrong type gives null.
        Assert.Null(_context.GetContextItem<GameObject>(ContextItems.PATHGRAPH));
    }

    [Fact]
    public void MoveTargetFollowsThePathThenFailsOnArrival()
    {
        PathGraph graph = new PathGraph();
        Route(graph, new PathToTarget(graph, Nodes(graph)));
        ChooseMoveTarget action = new ChooseMoveTarget { lookAheadTime = 1f };
        List<Vector3> targets = Follow(action);
        // With a look-ahead time of 1 s at a speed of 2, the first target lies 2 units along the
        // path from the origin, at (2, 0, 0).
        Assert.Equal(new Vector3(2, 0, 0), targets[0]);
        // Once the agent has arrived, the action fails and removes both the path and the move
        // target.
        Assert.Equal(ActionResult.FAILURE, action.Execute(_agent, 0.5f));
        Assert.False(_context.ContextItemExists(ContextItems.PATH_TO_TARGET));
        Assert.False(_context.ContextItemExists(ContextItems.MOVE_TARGET));
    }

    [Fact]
    public void MoveTargetFailsWithoutAPath()
    {
        _context.AddContextItem<PathGraph>(ContextItems.PATHGRAPH, new PathGraph());
        ChooseMoveTarget action = new ChooseMoveTarget();
        action.actionContext = _context;
        // Start needs only the graph; Execute fails because no path has been set.
        Assert.Equal(ActionResult.SUCCESS, action.Start(_agent, 0.5f));
        Assert.Equal(ActionResult.FAILURE, action.Execute(_agent, 0.5f));
    }

    [Fact]
    public void QuadFieldMoveTargetStepsNodeByNodeToTheTarget()
    {
        QuadFieldPathGraph field = new QuadFieldPathGraph();
        Route(field, new QuadFieldPathToTarget(field, Nodes(field)));
        List<Vector3> targets = Follow(new ChooseQuadFieldMoveTarget());
        // Each node is published as a whole. The origin is never published because the agent
        // starts on it.
        Assert.Equal(new[] { new Vector3(4, 0, 0), new Vector3(4, 0, 6), new Vector3(8, 0, 6) }, targets.Distinct());

        PathGraph plain = new PathGraph();
        Route(plain, new PathToTarget(plain, Nodes(plain)));
        ChooseQuadFieldMoveTarget onPlain = new ChooseQuadFieldMoveTarget();
        onPlain.actionContext = _context;
        // This action needs a QuadFieldPathGraph, so a plain PathGraph makes Start fail.
        Assert.Equal(ActionResult.FAILURE, onPlain.Start(_agent, 0.5f));
    }

    [Fact]
    public void WaypointMoveTargetPublishesEachWaypointWithItsLocalGraph()
    {
        BasicWaypointPathGraph waypoints = new BasicWaypointPathGraph();
        int[] route = Nodes(waypoints);
        PathGraph second = new PathGraph();
        waypoints.SetGraphForNode(route[1], second);
        Route(waypoints, new PathToTarget(waypoints, route));
        ChooseWaypointMoveTarget action = new ChooseWaypointMoveTarget();
        action.actionContext = _context;
        action.Start(_agent, 0.5f);
        action.Execute(_agent, 0.5f);
        Assert.Equal(new Vector3(4, 0, 0), _context.GetContextItem<Kinematic>(ContextItems.MOVE_TARGET).Position);
        Assert.Same(second, _context.GetContextItem<PathGraph>(ContextItems.LOCALPATHGRAPH));
        // (4, 0, 0.5) is within the tolerance of 1 of the second node, so the action moves on to
        // (4, 0, 6). That node has no local graph of its own, so LOCALPATHGRAPH becomes null.
        _agent.Kinematic.Position = new Vector3(4, 0, 0.5f);
        action.Execute(_agent, 0.5f);
        Assert.Equal(new Vector3(4, 0, 6), _context.GetContextItem<Kinematic>(ContextItems.MOVE_TARGET).Position);
        Assert.Null(_context.GetContextItem<PathGraph>(ContextItems.LOCALPATHGRAPH));
        _agent.Kinematic.Position = new Vector3(4, 0, 5.5f);
        action.Execute(_agent, 0.5f);
        // Near the last node, MOVE_TARGET is expected to become the target Kinematic itself rather
        // than a copy of its position.
        _agent.Kinematic.Position = new Vector3(7.5f, 0, 6);
        action.Execute(_agent, 0.5f);
        Assert.Same(_target, _context.GetContextItem<Kinematic>(ContextItems.MOVE_TARGET));
    }

    [Fact]
    public void WaypointMoveTargetLeadsAnAgentOffThePathToItsFirstWaypoint()
    {
        BasicWaypointPathGraph waypoints = new BasicWaypointPathGraph();
        // The path skips the origin, so an agent standing there is first sent to the path's first
        // waypoint.
        Route(waypoints, new PathToTarget(waypoints, Nodes(waypoints).Skip(1).ToArray()));
        Assert.Equal(new Vector3(4, 0, 0), Follow(new ChooseWaypointMoveTarget())[0]);
    }

    [Fact]
    public void DoNothingStopsTheAgent()
    {
        _agent.Kinematic.Velocity = new Vector3(2, 0, 0);
        _agent.Kinematic.Rotation = new Vector3(0, 30, 0);
        // DoNothing keeps running and zeroes both velocity and rotation.
        Assert.Equal(ActionResult.RUNNING, new DoNothing().Execute(_agent, 0.5f));
        Assert.Equal(Vector3.zero, _agent.Kinematic.Velocity);
        Assert.Equal(Vector3.zero, _agent.Kinematic.Rotation);
    }
}
