/*
 * Loads a level through Fresh, steps it in 0.1 s frames and checks the deer, wolves and
 * TriggerDetect areas by their NavMeshAgent destinations and speeds, Animator flags and kill
 * counters. Each test starts from a reset scene, so no test depends on another's state. The steps
 * inside a test run in a fixed order: each part moves or activates objects and then advances
 * frames before it asserts.
 */
using UnityEngine;
using Xunit;

// The animals, the wolves, and the contacts that TriggerDetect forwards to them.
public class AnimalTests
{
    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void LevelDecidesWhichAnimalsStay(int levelNumber, bool thirdStays)
    {
        // Both runs load animal 3. Only the level number decides whether the third deer is kept:
        // level 1 is expected to remove it and level 2 to keep it. The second deer is expected in
        // both.
        Level level = Fresh.Level(levelNumber, 3);
        Assert.False(level.Deer[1] == null);
        // The engine's == is used, so a destroyed object compares equal to null here.
        Assert.Equal(thirdStays, !(level.Deer[2] == null));
    }

    [Fact]
    public void DeerWalksToItsNextWaypointAfterStopping()
    {
        Level level = Fresh.Level(1, 3);
        DeerMovement deer = level.Deer[0];
        NavMeshAgent agent = deer.GetComponent<NavMeshAgent>();
        // Right after loading, the deer is expected to head for its first waypoint while playing
        // "_walk".
        Assert.Equal(deer.target[0].position, agent.destination);
        Assert.True(deer.GetComponent<Animation>().IsPlaying("_walk"));
        // 45 frames of 0.1 s is 4.5 s. By then the agent's destination is expected to have moved
        // on to target[1].
        Fresh.Frames(45);
        Assert.Equal(deer.target[1].position, agent.destination);
    }

    [Fact]
    public void DeerDiesOnceAndIsRemovedASecondLater()
    {
        Level level = Fresh.Level(1, 3);
        DeerMovement deer = level.Deer[0];
        deer.DeerDeath();
        // The second call must not count again, so one kill is expected.
        deer.DeerDeath();
        Assert.Equal(1, level.Killed.kills);
        Assert.Equal(0f, deer.GetComponent<NavMeshAgent>().speed);
        // Nine frames is 0.9 s after the death, when the deer is still present. Two more frames
        // bring this to 1.1 s, when it is expected to be destroyed.
        Fresh.Frames(9);
        Assert.False(deer == null);
        Fresh.Frames(2);
        Assert.True(deer == null);
    }

    [Fact]
    public void FirstShotBringsTheLevelsWolvesWhichChaseThePlayer()
    {
        Level level = Fresh.Level(1, 3);
        Assert.False(level.Wolves[0].gameObject.activeSelf);
        // Aiming at the sky makes the first shot a miss, so the shot alone must activate the
        // wolves.
        Fresh.AimAtSky(level);
        level.Bullet.Fire();
        Fresh.Frames(2);
        WolfMovement wolf = level.Wolves[0];
        Assert.True(wolf.gameObject.activeSelf);
        // The second wolf slot is expected to be gone, which leaves one wolf in level 1.
        Assert.True(level.Wolves[1] == null);
        Assert.Equal(level.Camera.transform.position, wolf.GetComponent<NavMeshAgent>().destination);
        // The wolf chases the camera's position at a speed between 3.5 and 5.
        Assert.InRange(wolf.GetComponent<NavMeshAgent>().speed, 3.5f, 5f);

        Fresh.Aim(level, wolf);
        level.Bullet.Fire();
        Fresh.Frames(1);
        // The shot is expected to have killed the wolf already, so this extra death call must
        // leave its counter at 1.
        wolf.WolfDeath();
        Assert.True(wolf.GetComponent<Animator>().GetBool("ShouldDeath"));
        Assert.Equal(1, wolf.wolfDeath.kills);
    }

    [Fact]
    public void WolfTouchingADeerBitesAndKillsIt()
    {
        Level level = Fresh.Level(1, 3);
        WolfMovement wolf = level.Wolves[0];
        wolf.gameObject.SetActive(true);
        Fresh.Frames(1);
        // Stopping the agent keeps the wolf where the next line puts it, 3 units from the first
        // deer.
        wolf.GetComponent<NavMeshAgent>().Stop();
        wolf.transform.position = level.Deer[0].transform.position + new Vector3(3, 0, 0);
        Fresh.Frames(1);
        Assert.True(wolf.GetComponent<Animator>().GetBool("ShouldBite"));
        Assert.True(level.Deer[0].GetComponent<Animator>().GetBool("ShouldDeath"));
        Assert.Equal(1, level.Killed.kills);
        // Once the wolf is moved far from the deer, ShouldBite is expected to clear.
        wolf.transform.position = new Vector3(-30, 0, 40);
        Fresh.Frames(1);
        Assert.False(wolf.GetComponent<Animator>().GetBool("ShouldBite"));
    }

    [Fact]
    public void WolfInsideAWallAreaChasesWhilePreyIsActiveThenWalksItsPath()
    {
        // The level's animals are the wolf's only prey, as pigs, and it has one waypoint: the
        // path calls at its start leave its path counter at 1.
        Level level = Fresh.Level(1, 3);
        WolfMovement wolf = level.Wolves[0];
        // All five prey fields share one array with a single empty slot.
        wolf.DeerArray = wolf.RabbitArray = wolf.BeerArray = wolf.BoarArray = wolf.StagArray = new Transform[1];
        wolf.target = new[] { wolf.target[0] };
        wolf.gameObject.SetActive(true);
        Fresh.Frames(1);
        GameObject area = new GameObject("HunterArea");
        area.transform.position = wolf.transform.position;
        SphereCollider range = area.AddComponent<SphereCollider>();
        range.radius = 10;
        range.isTrigger = true;
        TriggerDetect wall = area.AddComponent<TriggerDetect>();
        // The sphere has a radius of 10 and is centred on the wolf, with both the wall and deer
        // flags set.
        wall.isWall = wall.isDeer = true;
        Fresh.Frames(1);
        level.Camera.transform.position = new Vector3(0, 1.5f, 5);
        Fresh.Frames(1);
        NavMeshAgent agent = wolf.GetComponent<NavMeshAgent>();
        Assert.Equal(level.Camera.transform.position, agent.destination);

        // Deactivating both deer removes the prey. The wolf then falls back to its only waypoint
        // at the walking speed of 1.2.
        level.Deer[0].gameObject.SetActive(false);
        level.Deer[1].gameObject.SetActive(false);
        Fresh.Frames(1);
        Assert.Equal(wolf.target[0].position, agent.destination);
        Assert.Equal(1.2f, agent.speed);
    }

    [Fact]
    public void DeerInsideAWallAreaFleesAndCalmsWhenItLeaves()
    {
        Level level = Fresh.Level(1, 3);
        NavMeshAgent agent = level.Deer[1].GetComponent<NavMeshAgent>();
        GameObject area = new GameObject("HunterArea");
        area.transform.position = level.Deer[1].transform.position;
        area.AddComponent<SphereCollider>().isTrigger = true;
        // Only isWall is set here. For a deer this is expected to mean fleeing at a speed from 3
        // to 4, not dying.
        area.AddComponent<TriggerDetect>().isWall = true;
        Fresh.Frames(1);
        Assert.InRange(agent.speed, 3f, 4f);
        Assert.False(level.Deer[1].GetComponent<Animator>().GetBool("ShouldDeath"));
        // Moving the area to (100, 0, 100) takes the deer out of it, and its speed is expected to
        // drop back to 1.2.
        area.transform.position = new Vector3(100, 0, 100);
        Fresh.Frames(1);
        Assert.Equal(1.2f, agent.speed);
    }
}
