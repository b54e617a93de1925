/*
 * Tests the stage scripts on the scene that Scenes.Stage builds, after one frame has run their
 * Awake, OnEnable and Start. Each test changes the scene, shows or hides a screen, or sends a
 * message. It then runs frames and reads button states, positions, counts, printed lines and the
 * requested level. Show pairs each change with a frame, because the scripts only see the change
 * once the frame loop reaches them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Tests on stage 1 as the example builds it, after its first frame.
/// </summary>
public abstract class StageRun : Run
{
    protected readonly FreeModeScript stage;

    protected StageRun()
    {
        stage = Scenes.Stage();
        Engine.Frame(0.25f);
    }

    protected static void Show(GameObject screen, bool shown)
    {
        // The frame after hiding clears the scripts' OnEnable mark, so a later showing sends
        // OnEnable again.
        screen.SetActive(shown);
        Engine.Frame(0.25f);
    }
}

public class FreeModeScriptTests : StageRun
{
    void AssertGameplay(bool on)
    {
        foreach (string name in new[] { "JumpSprite", "HorseSTandSprite", "HomeButton" })
        {
            Assert.Equal(on, GameObject.Find(name).GetComponent<DialogButton>().enabled);
        }
        Assert.Equal(on, stage.Joystick.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndDisablesTheGameplayButtons()
    {
        Show(stage.PauseButton, true);
        Assert.Equal(0, Time.timeScale);
        AssertGameplay(false);
        Show(stage.PauseButton, false);
        Assert.Equal(1, Time.timeScale);
        AssertGameplay(true);
    }

    [Fact]
    public void GameOverDisablesTheGameplayButtonsWhileTimeRuns()
    {
        // Unlike pause, the lose screen leaves timeScale at 1, while the gameplay buttons and the
        // joystick go off.
        Show(stage.GameOverScreen, true);
        Assert.Equal(1, Time.timeScale);
        AssertGameplay(false);
    }

    [Fact]
    public void EscapeLoadsTheMainMenu()
    {
        Input.keysUp.Add(KeyCode.Escape);
        Engine.Frame(0.25f);
        Assert.Equal("MainMenu3D", Application.requestedLevel);
    }
}

public class CarrotBehaviourTests : StageRun
{
    void Enter(string name)
    {
        // Every Enter targets Carrot1, with the collider of the named object.
        GameObject.Find("Carrot1").SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());
    }

    [Fact]
    public void HorseTakesTheCarrotOnceWithItsSound()
    {
        GameObject carrot = GameObject.Find("Carrot1");
        Enter("Horse_Prefab");
        // SendMessage does nothing on a destroyed object, so this second entry leaves the count at
        // 1 and plays no second sound. Destroy has also removed Carrot1 from the scene, so Find
        // returns null.
        carrot.SendMessage("OnTriggerEnter", GameObject.Find("Horse_Prefab").GetComponent<Collider>());
        Assert.Equal(1, StaticVariables.CarrotCount);
        Assert.Equal(new[] { "Play: carrot" }, Printed("Play"));
        Assert.Null(GameObject.Find("Carrot1"));
    }

    [Fact]
    public void OnlyTheHorseTakesACarrot()
    {
        Enter("Wall");
        Assert.Equal(0, StaticVariables.CarrotCount);
        Assert.NotNull(GameObject.Find("Carrot1"));
    }

    [Fact]
    public void WithSoundsOffTheCarrotIsCountedSilently()
    {
        StaticVariables.soundsEnabled = false;
        Enter("Horse_Prefab");
        Assert.Equal(1, StaticVariables.CarrotCount);
        Assert.Empty(Printed("Play"));
    }
}

public class CollisionScriptTests : StageRun
{
    readonly GameObject horse;

    public CollisionScriptTests()
    {
        horse = GameObject.Find("Horse_Prefab");
    }

    void Step(float to)
    {
        horse.transform.position = new Vector3(to, 0, to);
        Engine.Frame(0.25f);
    }

    void Contact(string message, string name)
    {
        horse.SendMessage(message, new Collision { gameObject = GameObject.Find(name) });
    }

    [Fact]
    public void WallPinsTwoAwayFromItFromTheLastFreePositionUntilTheContactEnds()
    {
        Step(10);
        Contact("OnCollisionEnter", "Wall");
        Step(11);
        Step(12);
        // The wall at (13, 0, 13) lies ahead of the last free place, 10, so the horse is held at
        // 10 - 2 = 8. Stepping on to 12 changes nothing.
        Assert.Equal(new Vector3(8, 0, 8), horse.transform.position);
        Contact("OnCollisionExit", "Wall");
        Step(12);
        Assert.Equal(new Vector3(12, 0, 12), horse.transform.position);
        // a wall toward negative x and z pushes the other way
        GameObject.Find("Wall").transform.position = new Vector3(0, 0, 0);
        Contact("OnCollisionEnter", "Wall");
        Step(11);
        // With the wall at 0, behind the last free place of 12, the push reverses: 12 + 2 = 14.
        Assert.Equal(new Vector3(14, 0, 14), horse.transform.position);
    }

    [Fact]
    public void OtherContactsDoNotPin()
    {
        Step(10);
        // Carrot1 is not the wall, so this contact leaves the horse where it steps.
        Contact("OnCollisionEnter", "Carrot1");
        Step(11);
        Assert.Equal(new Vector3(11, 0, 11), horse.transform.position);
    }
}

public class GameCompletionClickListenersTests : StageRun
{
    [Fact]
    public void NextLoadsTheFollowingStageTwoSecondsAfterTheRelease()
    {
        Show(Scenes.WinScreen, true);
        Scenes.Click(GameObject.Find("NextButton").transform.position);
        // The one ad line comes from showing the win screen, not from the click.
        Assert.Equal(new[] { "Ad: interstitial GamePlay" }, Printed("Ad"));
        Assert.Equal(new[] { "Play: buttonClick" }, Printed("Play"));
        Assert.True(GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled);
        // The routine is due two seconds after the release frame. At 1.75 seconds nothing loads;
        // at 2.00 Stage2 loads, and SelectedLevel goes from 1 to 2.
        Engine.Frame(1.75f);
        Assert.Null(Application.requestedLevel);
        Engine.Frame(0.25f);
        Assert.Equal("Stage2", Application.requestedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
    }

    [Fact]
    public void ShowingsAlternateThePlacementWithTheLoseScreen()
    {
        // Showings count across both screens. The first and third ask for GamePlay, the second and
        // fourth for GamePlay1, and GamePlayAd ends at 4.
        foreach (GameObject screen in new[] { Scenes.WinScreen, stage.GameOverScreen, stage.GameOverScreen, Scenes.WinScreen })
        {
            Show(screen, true);
            Show(screen, false);
        }
        Assert.Equal(new[] { "Ad: interstitial GamePlay", "Ad: interstitial GamePlay1", "Ad: interstitial GamePlay", "Ad: interstitial GamePlay1" }, Printed("Ad"));
        Assert.Equal(4, PlayerPrefs.GetInt("GamePlayAd"));
    }

    [Fact]
    public void NextWaitsWhileTimeIsStopped()
    {
        Show(Scenes.WinScreen, true);
        Show(stage.PauseButton, true);
        Scenes.Click(GameObject.Find("NextButton").transform.position);
        // With timeScale at 0, even a five-second frame adds nothing to Time.time, so the Next
        // routine never comes due.
        Engine.Frame(5);
        Assert.Null(Application.requestedLevel);
    }
}

public class GameFailerClickListenersTests : StageRun
{
    public GameFailerClickListenersTests()
    {
        // game_Pause starts true so that both tests can see it cleared.
        StaticVariables.game_Pause = true;
        Show(stage.GameOverScreen, true);
    }

    [Fact]
    public void RetryHidesControlsAndReloadsTheRunningLevel()
    {
        Scenes.Click(GameObject.Find("RetryButton").transform.position);
        Assert.Equal(new[] { "Ad: interstitial GamePlay" }, Printed("Ad"));
        Assert.Equal(new[] { "Play: buttonClick" }, Printed("Play"));
        Assert.False(StaticVariables.game_Pause);
        Assert.Null(GameObject.Find("Controls"));
        // Retry reloads loadedLevel 3 through LoadLevel(int), which records it as the string "3".
        Assert.Equal("3", Application.requestedLevel);
    }

    [Fact]
    public void MainMenuClearsThePauseAndLoadsTheMenu()
    {
        Scenes.Click(GameObject.Find("MainMenuButton").transform.position);
        Assert.False(StaticVariables.game_Pause);
        Assert.Equal("MainMenu3D", Application.requestedLevel);
    }
}
