/*
 * Checks the Bullet weapon by calling Fire and Reload directly and by touching the screen buttons,
 * which go through Fresh.Touch and a frame step. Results are read from the static round count
 * Bullet.cocounts, the kill counter, the labels, sounds and textures recorded by Engine, the
 * camera's field of view and the crosshair. Fresh.Reset restores 30 rounds and clears Bullet.run
 * before each test.
 */
using UnityEngine;
using Xunit;

// Shooting, reloading, the touch buttons, zoom and weapon change.
public class ShootingTests
{
    [Fact]
    public void ShotKillsTheAnimalAimedAtAndSpendsARound()
    {
        Level level = Fresh.Level(1, 3);
        Fresh.Aim(level, level.Deer[0]);
        level.Bullet.Fire();
        Fresh.Frames(1);
        Assert.True(level.Deer[0].GetComponent<Animator>().GetBool("ShouldDeath"));
        Assert.Equal(1, level.Killed.kills);
        // One shot takes the count from 30 to 29, and the label shows the new count.
        Assert.Equal(29, Bullet.cocounts);
        Assert.Contains("Bullets: 29", Engine.Labels);
        Fresh.AimAtSky(level);
        level.Bullet.Fire();
        Fresh.Frames(1);
        // A miss still spends a round, and the kill count stays at 1.
        Assert.Equal(28, Bullet.cocounts);
        Assert.Equal(1, level.Killed.kills);
    }

    [Fact]
    public void EveryRabbitShotDiesAndCounts()
    {
        Fresh.Reset();
        // Level.Load does not step a frame, so the deer are already marked as rabbits when the
        // first frame runs.
        Level level = Level.Load(3, 1);
        foreach (DeerMovement rabbit in level.Deer)
        {
            rabbit.tag = "Rabbit";
            rabbit.isRabbit = true;
            rabbit.deathVoicePig = Level.Clip("RabbitDeath", 1f);
        }
        Fresh.Frames(1);
        for (int i = 0; i < 2; i++)
        {
            Fresh.Aim(level, level.Deer[i]);
            level.Bullet.Fire();
            Fresh.Frames(1);
            Assert.Equal(i + 1, level.Killed.kills);
        }
    }

    [Fact]
    public void ReloadWorksOnlyWhenEmpty()
    {
        Level level = Fresh.Level(1, 3);
        // With a full magazine, Reload changes nothing: 30 loaded and 60 in reserve.
        level.Bullet.Reload();
        Assert.Equal(30, Bullet.cocounts);
        Assert.Equal(60, level.Bullet.totalCounts);
        Bullet.cocounts = 0;
        Fresh.Frames(1);
        Assert.Contains("Reload", Engine.Labels);
        level.Bullet.Fire();
        Assert.DoesNotContain("__SoundsGame: Fire", Engine.Sounds);
        level.Bullet.Reload();
        // From empty, Reload moves 10 rounds and leaves 60 − 10 = 50 in reserve.
        Assert.Equal(10, Bullet.cocounts);
        Assert.Equal(50, level.Bullet.totalCounts);
        Assert.Contains("__SoundsGame: Reload", Engine.Sounds);
    }

    [Fact]
    public void TouchButtonsShootReloadAndToggleTheZoom()
    {
        Level level = Fresh.Level(1, 3);
        GUITexture shoot = GameObject.Find("ShootBtn").GetComponent<GUITexture>();
        Fresh.AimAtSky(level);
        Fresh.Touch(Level.ShootPoint);
        Fresh.Frames(1);
        // On the first frame the button shows its pressed texture. The round is spent by the next
        // frame, leaving 29.
        Assert.Equal("shootPressed", shoot.texture.name);
        Fresh.Frames(1);
        Assert.Equal(29, Bullet.cocounts);
        // A touch away from the button restores its normal texture.
        Fresh.Touch(new Vector2(640, 600));
        Fresh.Frames(1);
        Assert.Equal("shoot", shoot.texture.name);

        Bullet.cocounts = 0;
        Fresh.Touch(Level.ReloadPoint);
        Fresh.Frames(1);
        Assert.Equal(10, Bullet.cocounts);

        Camera camera = level.Camera.GetComponent<Camera>();
        Fresh.Touch(Level.AimPoint);
        Fresh.Frames(1);
        Assert.True(level.Aim.ZoomIn);
        // Zooming in narrows the field of view to 40 and swaps the normal crosshair for the zoom
        // one. A second touch restores 50.
        Assert.Equal(40f, camera.fieldOfView, 3);
        Assert.True(level.Crosshair.crosShareZoom.enabled);
        Assert.False(level.Crosshair.crosshairTex.enabled);
        Fresh.Touch(Level.AimPoint);
        Fresh.Frames(1);
        Assert.False(level.Aim.ZoomIn);
        Assert.Equal(50f, camera.fieldOfView, 3);
        Assert.True(level.Crosshair.crosshairTex.enabled);
    }

    [Fact]
    public void CrosshairTurnsRedOverAWolfAndKeepsItsColourOnAMiss()
    {
        Level level = Fresh.Level(1, 3);
        level.Wolves[0].gameObject.SetActive(true);
        Fresh.Aim(level, level.Wolves[0]);
        Fresh.Frames(1);
        Assert.Equal(Color.red, level.Crosshair.crosshairTex.color);
        Fresh.Aim(level, level.Deer[1]);
        Fresh.Frames(1);
        // Aiming at the deer is expected to turn the crosshair white.
        Assert.Equal(Color.white, level.Crosshair.crosshairTex.color);
        Fresh.AimAtSky(level);
        Fresh.Frames(1);
        // Aiming at the empty sky leaves the crosshair white.
        Assert.Equal(Color.white, level.Crosshair.crosshairTex.color);
    }

    [Fact]
    public void KeysOneAndTwoChangeTheWeapon()
    {
        Level level = Fresh.Level(1, 3);
        GameObject[] weapons = level.Weapons.weapons;
        // Weapon 0 is active at the start. Key "2" switches to weapon 1 and key "1" switches back.
        Assert.True(weapons[0].activeSelf && !weapons[1].activeSelf);
        Input.PressKey("2");
        Fresh.Frames(1);
        Assert.True(!weapons[0].activeSelf && weapons[1].activeSelf);
        Input.PressKey("1");
        Fresh.Frames(1);
        Assert.True(weapons[0].activeSelf && !weapons[1].activeSelf);
    }
}
