/*
 * Drives level objectives by calling the objective and goal hooks directly and checks the scene
 * loaded afterwards. It also checks the friend's walk, its flight from the camera and its removal.
 * Tests that must change objects before the first frame call Level.Load and not Fresh.Level,
 * because Fresh.Level already steps one frame.
 */
using UnityEngine;
using Xunit;

// Level objectives and the friend.
public class ObjectiveAndFriendTests
{
    [Fact]
    public void LevelEndsInGameOverWhenItsKillsAreReached()
    {
        // The total set at the start is the number of kills that ends the level.
        Level level = Fresh.Level(3, 3);
        Assert.Equal(4, level.Score.totalEnemies);
        // Three of the four kills leave the level running; the fourth loads "GameOver" and stores
        // status 4 with level 3.
        for (int i = 1; i < level.Score.totalEnemies; i++)
        {
            level.Objective.IsNearToObjective();
        }
        Assert.Equal("", Application.loadedLevelName);
        level.Objective.IsNearToObjective();
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.Equal(4, level.Settings.GetGameStatus());
        Assert.Equal(3, level.Settings.GetGameLevel());
    }

    [Fact]
    public void FindLevelAlsoNeedsItsGoal()
    {
        Fresh.Reset();
        // No frame has run yet, so the goal set below is in place for the first frame.
        Level level = Level.Load(5, 3);
        GameObject map = new GameObject("TreasureMap");
        map.SetActive(false);
        level.Objective.goal = new[] { map };
        Fresh.Frames(1);
        Assert.True(map.activeSelf);
        Assert.Contains("TreasureMap", Engine.Textures);
        for (int i = 0; i < 5; i++)
        {
            level.Objective.IsNearToObjective();
        }
        Assert.Equal("", Application.loadedLevelName);
        // Five kills alone do not end this level; achieving goal 0 does.
        level.Objective.ObjectiveAchieved(0);
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void FriendWalksItsWaypointsAndRunsFromTheHunter()
    {
        Level level = Fresh.Level(1, 3);
        NavMeshAgent agent = level.Friend.GetComponent<NavMeshAgent>();
        Animator animator = level.Friend.GetComponent<Animator>();
        Assert.Equal(level.Friend.destinations[0].transform.position, agent.destination);
        Fresh.Frames(1);
        Assert.True(animator.GetBool("Walk"));
        Assert.Equal(1f, agent.speed);
        // With the camera 5 units away, the friend is expected to switch from walking at speed 1
        // to RunAway at runSpeed.
        level.Camera.transform.position = level.Friend.transform.position + new Vector3(5, 0, 0);
        Fresh.Frames(1);
        Assert.True(animator.GetBool("RunAway"));
        Assert.Equal(level.Friend.runSpeed, agent.speed);
    }

    [Fact]
    public void FriendNotInTheLevelIsRemoved()
    {
        Fresh.Reset();
        Level level = Level.Load(1, 3);
        // The counter is set before the first frame, and a value of 3 is expected to destroy the
        // friend.
        level.Friend.friendCounter = 3;
        Fresh.Frames(1);
        Assert.True(level.Friend == null);
    }
}
