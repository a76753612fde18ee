/*
 * Runs four demonstrations in turn and prints what each produces. First it plays a level by
 * stepping frames with scripted touches and key presses. Next it builds a navigation mesh from
 * hand-made quads and a terrain and prints its two graphs. Then it drives RAIN movement actions
 * over three kinds of path graph. Last it prints the line segments of a string's glyphs. Frame is
 * the only place the game's time advances: touches and key presses queued on Input take effect in
 * the following Frame, and _shownLabels carries the last printed HUD text between frames.
 */
using System;
using System.Collections.Generic;
using NavMesh;
using NavMesh.DebugRender;
using NavMesh.GraphEdges;
using NavMesh.MathHelping;
using NavMesh.Mesh;
using NavMesh.Regions;
using RAIN.Action;
using RAIN.Core;
using RAIN.Primitives;
using UnityEngine;

/// <summary>
/// Starts the project the way its hosts would: the engine plays a level of the game, a caller
/// processes a navigation mesh, RAIN ticks the AI actions, and a text is laid out in glyphs.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each Frame advances the engine by 0.1 seconds.
    /// </summary>
    private const float FrameTime = 0.1f;
    /// <summary>
    /// Holds the HUD text last printed, so that Frame prints the HUD only when it changes.
    /// </summary>
    private static string _shownLabels = "";

    public static void Main()
    {
        PlayLevel();
        ProcessNavigationMesh();
        RunActions();
        ShowGlyphs();
    }

    private static void Section(string title)
    {
        Console.WriteLine();
        Console.WriteLine("== " + title + " ==");
    }

    private static void PlayLevel()
    {
        Section("Game: level 1, hunting deer");
        // A fixed seed makes the game's random draws repeat from run to run.
        UnityEngine.Random.seed = 7;
        // Level 1 with animal 3; the state read below comes after one stepped frame.
        Level level = Level.Load(1, 3);
        Frame();
        AudioSource music = level.Music.GetComponent<AudioSource>();
        Console.WriteLine("music: " + music.clip.name + (music.isPlaying ? " playing" : " silent") + " at volume " + music.volume);
        Console.WriteLine("enemies in the level: " + level.Score.totalEnemies);
        foreach (DeerMovement deer in level.Deer)
        {
            // Unity's == treats a destroyed object as null, which is how a deer that has left the
            // level is told apart.
            Console.WriteLine(deer.name + (deer == null ? " left the level" : " in play, heading for " + deer.GetComponent<NavMeshAgent>().destination));
        }

        // The touch at AimPoint falls inside the aim button's inset; it is given twice, one frame
        // apart, and the field of view is printed after each.
        Input.AddTouch(Touch(Level.AimPoint));
        Frame();
        Console.WriteLine("zoom in: field of view " + level.Camera.GetComponent<Camera>().fieldOfView);
        Input.AddTouch(Touch(Level.AimPoint));
        Frame();
        Console.WriteLine("zoom out: field of view " + level.Camera.GetComponent<Camera>().fieldOfView);
        // After key 2, each weapon reports whether it is active.
        Input.PressKey("2");
        Frame();
        foreach (GameObject weapon in level.Weapons.weapons)
        {
            Console.WriteLine("weapon " + weapon.name + (weapon.activeSelf ? " in hand" : " put away"));
        }

        Console.WriteLine("-- the player aims at Deer1 and shoots");
        string shot = ShootAt(level.Deer[0]);
        Frame();
        Console.WriteLine(shot + ", kills: " + level.Killed.kills);
        foreach (WolfMovement wolf in level.Wolves)
        {
            Console.WriteLine(wolf.name + (wolf == null ? " left the level" : " in play, heading for " + wolf.GetComponent<NavMeshAgent>().destination));
        }

        Console.WriteLine("-- the player shoots into the sky until the rounds run out");
        // Pointing at the sky means these shots hit no animal; the loop touches the shoot button
        // once per frame until the static round count Bullet.cocounts reaches 0.
        level.Camera.transform.LookAt(new Vector3(0, 100, 10));
        while (Bullet.cocounts > 0)
        {
            Input.AddTouch(Touch(Level.ShootPoint));
            Frame();
        }
        Frame();
        // One frame passes before the reload touch and two after it.
        Input.AddTouch(Touch(Level.ReloadPoint));
        Frame();
        Frame();

        Console.WriteLine("-- the player aims at Deer2 and shoots");
        Console.WriteLine(ShootAt(level.Deer[1]) + ", kills: " + level.Killed.kills);
        Console.WriteLine("saved level: " + level.Settings.GetGameLevel() + ", game status: " + level.Settings.GetGameStatus() + ", level loaded: " + Application.loadedLevelName);
        // GameObject.Find shows which of the level's objects still exist after the level load.
        Console.WriteLine("left after loading: " + (GameObject.Find("Main Camera") == null ? "no camera, " : "the camera, ") + (GameObject.Find("__SettingsGame") == null ? "no settings" : "the settings, sounds and music"));
    }

    // Aims the camera at the animal while the shoot button is touched, until the shot is fired.
    private static string ShootAt(DeerMovement deer)
    {
        // The name and animator are taken before any frame runs, so the result string does not
        // depend on reading the deer afterwards.
        string name = deer.name;
        Animator animator = deer.GetComponent<Animator>();
        Input.AddTouch(Touch(Level.ShootPoint));
        // The shoot touch is queued once, and the camera re-aims before each of two frames at 0.75
        // above the deer, the centre of its body box.
        for (int i = 0; i < 2; i++)
        {
            Camera.main.transform.LookAt(deer.transform.position + new Vector3(0, 0.75f, 0));
            Frame();
        }
        // The kill is read from the animator's ShouldDeath flag.
        return name + (animator.GetBool("ShouldDeath") ? " killed by the shot" : " missed");
    }

    private static Touch Touch(Vector2 position)
    {
        // Every touch is made in the Began phase at the given screen position.
        Touch touch = new Touch();
        touch.position = position;
        touch.phase = TouchPhase.Began;
        return touch;
    }

    // Plays one frame and prints what it sounded, and the HUD when it changed.
    private static void Frame()
    {
        Engine.Step(FrameTime);
        foreach (string sound in Engine.Sounds)
        {
            Console.WriteLine("sound: " + sound);
        }
        // An empty HUD is never printed and leaves _shownLabels unchanged, so the next non-empty
        // HUD is compared against the last one shown.
        string labels = string.Join(" | ", Engine.Labels);
        if (labels != _shownLabels && labels != "")
        {
            Console.WriteLine("HUD: " + labels);
            _shownLabels = labels;
        }
    }

    private static void ProcessNavigationMesh()
    {
        Section("Navigation mesh: a floor with a block, a ramp onto it, and a terrain beside it");
        List<Vector3f> vertices = new List<Vector3f>();
        List<int> indices = new List<int>();
        // The floor is 12 × 10 at height 0.
        Quad(vertices, indices, new Vector3f(0, 0, 0), new Vector3f(12, 0, 0), new Vector3f(12, 0, 10), new Vector3f(0, 0, 10));
        // A block top at height 2 over x 4–7, z 3–6, followed by its west, south and north faces.
        Quad(vertices, indices, new Vector3f(4, 2, 3), new Vector3f(7, 2, 3), new Vector3f(7, 2, 6), new Vector3f(4, 2, 6));
        Quad(vertices, indices, new Vector3f(4, 0, 3), new Vector3f(4, 2, 3), new Vector3f(4, 2, 6), new Vector3f(4, 0, 6));
        Quad(vertices, indices, new Vector3f(4, 0, 3), new Vector3f(7, 0, 3), new Vector3f(7, 2, 3), new Vector3f(4, 2, 3));
        Quad(vertices, indices, new Vector3f(4, 0, 6), new Vector3f(7, 0, 6), new Vector3f(7, 2, 6), new Vector3f(4, 2, 6));
        // A ramp from the block's east edge at height 2 down to the floor at x = 12.
        Quad(vertices, indices, new Vector3f(7, 2, 3), new Vector3f(12, 0, 3), new Vector3f(12, 0, 6), new Vector3f(7, 2, 6));

        GameObject ground = new GameObject("Terrain");
        ground.transform.position = new Vector3(12, 0, 0);
        Terrain terrain = ground.AddComponent<Terrain>();
        terrain.terrainData = new TerrainData();
        terrain.terrainData.size = new Vector3(8, 1, 10);
        // The terrain spans x 12–20 over a 2 × 2 height grid; with size.y = 1, the samples give
        // heights 0 and 0.3.
        terrain.terrainData.SetHeights(0, 0, new float[,] { { 0f, 0.3f }, { 0f, 0.3f } });

        SystemInfo.CalculateBoundingBox = false;
        SystemInfo.BoundingBoxMin = new Vector3f(0, 0, 0);
        // A fixed bounding box from (0, 0, 0) to (20, 2, 10) covers the floor, the block and the
        // terrain out to x = 12 + 8.
        SystemInfo.BoundingBoxMax = new Vector3f(20, 2, 10);

        MeshInput input = new MeshInput();
        input.AddTerrain(terrain);
        input.Initialize(vertices.ToArray(), indices.ToArray());
        RasterCube raster = new RasterCube();
        // This rasterization only reports span counts; the NavigationMesh below processes the same
        // input again by itself.
        raster.Initialize(input, true);
        Console.WriteLine("spans: " + raster.SpanField.SpanCount + " in a grid of " + raster.SpanField.Width + " x " + raster.SpanField.Depth);

        NavigationMesh navigationMesh = new NavigationMesh();
        navigationMesh.AddTerrain(terrain);
        navigationMesh.Process(vertices.ToArray(), indices.ToArray(), true);
        EdgeNavigationGraph centers = navigationMesh.CenterGraph;
        Console.WriteLine("centre graph: " + centers.GraphNodes.Count + " nodes, " + centers.GraphEdges.Count + " edges");
        foreach (EdgeGraphNode node in centers.GraphNodeList)
        {
            Console.WriteLine("  node " + node.Id + " at " + Show(node.WorldPoint) + ", " + node.Width + " x " + node.Height);
        }
        DebugLineMesh lines = new DebugLineMesh();
        foreach (EdgeGraphEdge edge in centers.GraphEdges)
        {
            Console.WriteLine("  edge " + edge.IdNode1 + " - " + edge.IdNode2);
            lines.AddLine(edge.Node1.WorldPoint, edge.Node2.WorldPoint);
        }
        // The line graph's nodes are printed by position only, with no size.
        Console.WriteLine("line graph: " + navigationMesh.NavigationGraph.GraphNodes.Count + " nodes, " + navigationMesh.NavigationGraph.GraphEdges.Count + " edges");
        foreach (EdgeGraphNode node in navigationMesh.NavigationGraph.GraphNodeList)
        {
            Console.WriteLine("  node " + node.Id + " at " + Show(node.WorldPoint));
        }
        lines.CreateLineGeometry();
        Console.WriteLine("debug lines: " + lines.NumberOfLines + " in " + lines.LineMeshes.Count + " line mesh(es)");
        Console.WriteLine("rasterization took " + (SystemInfo.Time_Rasterization * 1000).ToString("0.000") + " ms");
    }

    /// <summary>
    /// Splits the quad into triangles a-b-c and a-c-d, with indices offset by the vertex count; the
    /// second quad gets vertices 4–7 and indices 4, 5, 6, 4, 6, 7.
    /// </summary>
    private static void Quad(List<Vector3f> vertices, List<int> indices, Vector3f a, Vector3f b, Vector3f c, Vector3f d)
    {
        int first = vertices.Count;
        vertices.AddRange(new[] { a, b, c, d });
        indices.AddRange(new[] { first, first + 1, first + 2, first, first + 2, first + 3 });
    }

    private static string Show(Vector3f v)
    {
        return "(" + v.X + ", " + v.Y + ", " + v.Z + ")";
    }

    private static void RunActions()
    {
        Section("AI actions on RAIN");
        PathGraph graph = new PathGraph();
        // Each Follow call gets a fresh graph holding the same four-node route.
        Follow(new ChooseMoveTarget { lookAheadTime = 1f }, graph, new PathToTarget(graph, Nodes(graph)));

        QuadFieldPathGraph field = new QuadFieldPathGraph();
        Follow(new ChooseQuadFieldMoveTarget(), field, new QuadFieldPathToTarget(field, Nodes(field)));

        BasicWaypointPathGraph waypoints = new BasicWaypointPathGraph();
        int[] route = Nodes(waypoints);
        // Each waypoint node is given its own one-node PathGraph at that node's position.
        foreach (int node in route)
        {
            PathGraph local = new PathGraph();
            local.AddNode(waypoints.NodePosition(node));
            waypoints.SetGraphForNode(node, local);
        }
        Follow(new ChooseWaypointMoveTarget(), waypoints, new PathToTarget(waypoints, route));

        Agent agent = new Agent();
        agent.Kinematic.Velocity = new Vector3(2, 0, 0);
        agent.Kinematic.Rotation = new Vector3(0, 30, 0);
        DoNothing doNothing = new DoNothing();
        // DoNothing runs for 0.5 seconds on an agent that is moving and turning, and the printout
        // shows the velocity and rotation afterwards.
        ActionResult result = doNothing.Execute(agent, 0.5f);
        Console.WriteLine(doNothing.actionName + ": " + result + ", velocity " + agent.Kinematic.Velocity + ", turning " + agent.Kinematic.Rotation);
    }

    // A route of four nodes from the origin to (8, 0, 6).
    private static int[] Nodes(PathGraph graph)
    {
        // Returns the ids that AddNode hands back, in route order.
        return new[] { graph.AddNode(new Vector3(0, 0, 0)), graph.AddNode(new Vector3(4, 0, 0)), graph.AddNode(new Vector3(4, 0, 6)), graph.AddNode(new Vector3(8, 0, 6)) };
    }

    // Does RAIN's part: fills the context, starts the action and ticks it, moving the agent towards
    // each move target at its speed until it arrives.
    private static void Follow(RAIN.Action.Action action, PathGraph graph, PathToTarget path)
    {
        // With a 0.5 tick and a top speed of 2, the agent moves at most 1 unit per tick; the route
        // is 4 + 6 + 4 = 14 units long.
        const float tick = 0.5f;
        Agent agent = new Agent();
        agent.Kinematic.MaxSpeed = 2f;
        agent.Kinematic.PathNodeTolerance = 1f;
        Kinematic target = new Kinematic();
        target.Position = new Vector3(8, 0, 6);
        ActionContext context = new ActionContext();
        // The default dependencies are set up before the target, graph and path are added under
        // their ContextItems keys.
        ContextItems.SetupDefaultDependencies(context);
        context.AddContextItem<Kinematic>(ContextItems.TARGET, target);
        context.AddContextItem<PathGraph>(ContextItems.PATHGRAPH, graph);
        context.AddContextItem<PathToTarget>(ContextItems.PATH_TO_TARGET, path);
        action.actionContext = context;
        Console.WriteLine(action.actionName + ": " + action.Start(agent, tick));
        // At most 40 ticks; the loop stops once the agent is within 0.1 of (8, 0, 6).
        for (int i = 0; i < 40 && Vector3.Distance(agent.Kinematic.Position, target.Position) > 0.1f; i++)
        {
            ActionResult result = action.Execute(agent, tick);
            // The action writes its chosen move target into the context; when it writes none, the
            // run stops.
            Kinematic moveTarget = context.GetContextItem<Kinematic>(ContextItems.MOVE_TARGET);
            if (moveTarget == null)
            {
                Console.WriteLine("  " + result + ", no move target");
                break;
            }
            Vector3 way = moveTarget.Position - agent.Kinematic.Position;
            // A step never overshoots: from (0, 0, 0) towards (4, 0, 0) the agent reaches (1, 0,
            // 0), and a move target 0.6 away is reached exactly.
            agent.Kinematic.Position += way.magnitude <= agent.Kinematic.MaxSpeed * tick ? way : way.normalized * agent.Kinematic.MaxSpeed * tick;
            Console.WriteLine("  " + result + ", move target " + moveTarget.Position + ", agent at " + agent.Kinematic.Position);
        }
        // One more Execute after the loop reports the final result, and then the action is
        // stopped.
        Console.WriteLine("  " + action.Execute(agent, tick) + (Vector3.Distance(agent.Kinematic.Position, target.Position) <= 0.1f ? ": arrived at the target" : ": did not arrive"));
        action.Stop(agent, tick);
    }

    private static void ShowGlyphs()
    {
        Section("Glyphs of VectorChar");
        const string text = "Hunt 100%!";
        List<char> missing = new List<char>();
        foreach (char c in text)
        {
            // The glyph table is indexed directly by the character code, and a null entry means
            // there is no glyph.
            Vector2[] glyph = VectorChar.data[c];
            if (glyph == null)
            {
                missing.Add(c);
                continue;
            }
            List<string> segments = new List<string>();
            // Consecutive pairs of points form segments; a trailing odd point is dropped.
            for (int i = 0; i + 1 < glyph.Length; i += 2)
            {
                segments.Add(glyph[i] + "-" + glyph[i + 1]);
            }
            Console.WriteLine("'" + c + "': " + segments.Count + " segments " + string.Join(" ", segments));
        }
        Console.WriteLine("no glyph for: " + string.Join(", ", missing.ConvertAll(c => "'" + c + "'")));
    }
}
