using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a test as a new run of the game would start: an empty scene, and the scripts' statics
/// as they are when the game loads.
/// </summary>
public static class Fresh
{
    public static Level Level(int level, int animal)
    {
        Reset();
        global::Level loaded = global::Level.Load(level, animal);
        Engine.Step(0.1f);
        return loaded;
    }

    public static void Reset()
    {
        Engine.Reset();
        SettingsGame.objCreated = MusicGame.objCreated = SoundsGame.objCreated = false;
        Bullet.cocounts = 30;
        Bullet.run = false;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(0.1f);
        }
    }

    public static void Touch(Vector2 position)
    {
        Touch touch = new Touch();
        touch.position = position;
        touch.phase = TouchPhase.Began;
        Input.AddTouch(touch);
    }

    // Turns the camera to the middle of the animal's body.
    public static void Aim(Level level, Component animal)
    {
        level.Camera.transform.LookAt(animal.transform.position + new Vector3(0, 0.75f, 0));
    }

    public static void AimAtSky(Level level)
    {
        level.Camera.transform.LookAt(new Vector3(0, 100, 10));
    }
}
