using UnityEngine;
using Xunit;

public class AudioScriptTests : Run
{
    readonly AudioScript audio;

    public AudioScriptTests()
    {
        audio = Scenes.AudioCamera("HudCamera", "HUDCamera");
        // Setting timeScale to 0 before the first frame lets the first test show that Start sets
        // it back to 1.
        Time.timeScale = 0;
        Engine.Frame(0.25f);
    }

    [Fact]
    public void EachCodePlaysItsClipAndStartResetsTime()
    {
        Assert.Equal(1, Time.timeScale);
        // Seventeen codes and one click are expected to give fifteen lines, so three of these
        // calls play nothing.
        foreach (int code in new[] { -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 8, 9, 12 })
        {
            audio.playMusic(code);
        }
        audio.playButtonClickSound();
        Assert.Equal(new[] { "Play: bgMusic", "Play: horseStandClip", "Play: SniffClip", "Play: eatingClip",
            "Play: kickGroundClip", "Play: lookAroundClip", "Play: trotClip", "Play: walkClip", "Play: runClip",
            "Play: singleWheenClip", "Play: crashClip", "Play: backLegClip", "Play: breathingClip",
            "Play: singleWheenClip", "Play: buttonClick" }, Printed("Play"));
    }

    [Fact]
    public void WithSoundsOffNothingPlaysAndOnlyThenMinusTwoStopsTheMusic()
    {
        audio.playMusic(-1);
        audio.playMusic(-2);
        // Scenes.AudioCamera adds no AudioSource, so the one read here comes from the sound script
        // itself.
        Assert.True(audio.gameObject.audio.isPlaying);
        StaticVariables.soundsEnabled = false;
        audio.playMusic(0);
        audio.playButtonClickSound();
        audio.playMusic(-2);
        Assert.False(audio.gameObject.audio.isPlaying);
        Assert.Equal(new[] { "Play: bgMusic" }, Printed("Play"));
    }

    [Fact]
    public void GaitsDoNotRestartUntilStopWalkingSound()
    {
        foreach (int code in new[] { 5, 6, 7, 5, 6, 7 })
        {
            audio.playMusic(code);
        }
        audio.stopWalkingSound();
        foreach (int code in new[] { 5, 6, 7 })
        {
            audio.playMusic(code);
        }
        Assert.Equal(new[] { "Play: trotClip", "Play: walkClip", "Play: runClip", "Play: trotClip", "Play: walkClip", "Play: runClip" }, Printed("Play"));
    }

    [Fact]
    public void GaitsAreSkippedDuringAJumpRearUpOrStand()
    {
        foreach (bool jump in new[] { true, false })
        {
            // Either flag on its own blocks all three gaits.
            StaticVariables.isHorseAnimatingJumporRearUp = jump;
            StaticVariables.isStandAnimRunning = !jump;
            audio.playMusic(5);
            audio.playMusic(6);
            audio.playMusic(7);
        }
        Assert.Empty(Printed("Play"));
    }
}
