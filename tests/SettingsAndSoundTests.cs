/*
 * Checks that SettingsGame values are stored per selected animal and that only one settings object
 * lives, surviving a level load. It also checks that music clips follow requests and the music-on
 * setting, and that sounds go to Engine.Sounds only while sound is on. Fresh.Reset clears the
 * objCreated flags, so each test's first settings, music or sounds object counts as the first.
 */
using UnityEngine;
using Xunit;

// Settings, music and sounds.
public class SettingsAndSoundTests
{
    [Fact]
    public void LevelAndUnlockedLevelAreKeptPerAnimal()
    {
        Fresh.Reset();
        SettingsGame settings = new GameObject("__SettingsGame").AddComponent<SettingsGame>();
        Assert.Equal(1, settings.GetMusicOn());
        Assert.Equal(1, settings.GetGameLevelUnlocked());
        // Level 4 and unlocked 5 are stored for animal 3. Animal 2 sees the defaults of 0 and 1,
        // and switching back to animal 3 restores its values.
        settings.SetSelectedAnimal(3);
        settings.SetGameLevel(4);
        settings.SetGameLevelUnlocked(5);
        settings.SetSelectedAnimal(2);
        Assert.Equal(0, settings.GetGameLevel());
        Assert.Equal(1, settings.GetGameLevelUnlocked());
        settings.SetSelectedAnimal(3);
        Assert.Equal(4, settings.GetGameLevel());
        Assert.Equal(5, settings.GetGameLevelUnlocked());
    }

    [Fact]
    public void OnlyTheFirstSettingsObjectLivesAndSurvivesLoading()
    {
        Fresh.Reset();
        SettingsGame first = new GameObject("__SettingsGame").AddComponent<SettingsGame>();
        SettingsGame second = new GameObject("__SettingsGame").AddComponent<SettingsGame>();
        GameObject scenery = new GameObject("Tree");
        Fresh.Frames(1);
        // The second settings object is expected to be destroyed after one frame.
        Assert.True(second == null);
        Application.LoadLevel("GameOver");
        Fresh.Frames(1);
        Assert.False(first == null);
        // Loading "GameOver" is expected to destroy the tree but keep the first settings object.
        Assert.True(scenery == null);
    }

    [Fact]
    public void MusicStartsWithTheMenuTrackAndFollowsRequests()
    {
        Level level = Fresh.Level(1, 3);
        AudioSource source = level.Music.GetComponent<AudioSource>();
        Assert.Equal("MainMusic", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal(0.8f, source.volume);
        level.Music.PlayMusic(3);
        Assert.Equal("GamePlay", source.clip.name);
        level.Music.ToggleMusic(false);
        Assert.False(source.isPlaying);
        level.Music.ToggleMusic(true);
        // Switching music back on starts "MainMusic" again, not the last requested "GamePlay"
        // track.
        Assert.Equal("MainMusic", source.clip.name);
        level.Settings.SetMusicOn(0);
        level.Music.PlayMusic(4);
        // With music off, the request neither plays nor changes the clip.
        Assert.False(source.isPlaying);
        Assert.Equal("MainMusic", source.clip.name);
    }

    [Fact]
    public void MusicSwitchedOffStaysSilentAtStart()
    {
        Fresh.Reset();
        Level level = Level.Load(1, 3);
        // Music is turned off before the first frame, so no clip is ever assigned.
        level.Settings.SetMusicOn(0);
        Fresh.Frames(1);
        AudioSource source = level.Music.GetComponent<AudioSource>();
        Assert.False(source.isPlaying);
        Assert.Null(source.clip);
    }

    [Fact]
    public void SoundsPlayWhenSwitchedOnAndVoicesWaitForSilence()
    {
        Level level = Fresh.Level(1, 3);
        Engine.Sounds.Clear();
        level.Sounds.PlayFireSound();
        level.Sounds.PlayTypingSound();
        level.Sounds.VoiceMsg(2);
        level.Sounds.PlayReloadSound();
        // Just after loading, the typing sound and the voice are expected not to be recorded; only
        // fire and reload are.
        Assert.Equal(new[] { "__SoundsGame: Fire", "__SoundsGame: Reload" }, Engine.Sounds);
        // After 15 frames (1.5 s), the same voice request is expected to play "LetsFight".
        Fresh.Frames(15);
        level.Sounds.VoiceMsg(2);
        Assert.Equal("__SoundsGame: LetsFight", Engine.Sounds[Engine.Sounds.Count - 1]);
        Fresh.Frames(15);
        level.Settings.SetSoundOn(0);
        level.Sounds.PlayFireSound();
        level.Sounds.HitMsg();
        // With sound off, neither call is expected to record anything.
        Assert.Empty(Engine.Sounds);
    }
}
