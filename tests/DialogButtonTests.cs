using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FreeModeOrChallengeClickListenersTests : Run
{
    [Fact]
    public void MenuStartsTheMusicAndLoadsTheModeClicked()
    {
        Scenes.MainMenu();
        Engine.Frame(0.25f);
        Scenes.Click(GameObject.Find("freemode").transform.position);
        Assert.Equal(new[] { "Play: bgMusic", "Play: buttonClick" }, Printed("Play"));
        // LoadLevel only records the name, so the menu stays in the scene for the second click.
        Assert.Equal("Help", Application.requestedLevel);
        Scenes.Click(GameObject.Find("challange").transform.position);
        Assert.Equal("LevelScene", Application.requestedLevel);
    }
}

public class DialogButtonTests : Run
{
    readonly GameObject go;
    readonly DialogButton button;
    readonly List<string> events = new List<string>();

    public DialogButtonTests()
    {
        new GameObject("HUD Camera") { tag = "HUDCamera" }.AddComponent<Camera>();
        go = Scenes.Button("freemode", 300, 320);
        button = go.GetComponent<DialogButton>();
        button.TouchDown_Click_Event += sender => events.Add("down " + sender.name);
        button.TouchUp_Click_Event += sender => events.Add("up " + sender.name);
        Engine.Frame(0.25f);
    }

    [Fact]
    public void PressShrinksAndSwapsTheTextureAndReleaseRestoresThem()
    {
        // Holding the button for two frames raises a single down event, because Input.down is true
        // only on the frame the button first goes down. The pressed sprite and half scale are
        // expected after that.
        Press(true);
        Press(true);
        Assert.Equal(new[] { "down freemode" }, events);
        Assert.Same(button.texture2, go.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), go.transform.localScale);
        Press(false);
        Press(false);
        Assert.Equal(new[] { "down freemode", "up freemode" }, events);
        Assert.Same(button.texture1, go.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new Vector3(1, 1, 1), go.transform.localScale);
    }

    void Press(bool down)
    {
        Input.mousePosition = go.transform.position;
        Input.mouseButton = down;
        Engine.Frame(0.5f);
    }

    [Fact]
    public void DisabledButtonRaisesNoEvents()
    {
        button.SetDisable(true);
        Scenes.Click(go.transform.position);
        Assert.Empty(events);
        // A disabled button is expected never to set a sprite, so the sprite stays null.
        Assert.Null(go.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void InactiveButtonIgnoresInput()
    {
        button.SetActive(false);
        Scenes.Click(go.transform.position);
        Assert.Empty(events);
    }

    [Fact]
    public void OnAndroidOnlyATouchOnAButtonTaggedColliderCountsAndFreemodeHidesTheAd()
    {
        Application.platform = RuntimePlatform.Android;
        // On Android only touches count, and only on a collider whose object is tagged Button.
        go.tag = "Untagged";
        Touch(TouchPhase.Began);
        Touch(TouchPhase.Ended);
        Assert.Empty(events);
        go.tag = "Button";
        Touch(TouchPhase.Began);
        Touch(TouchPhase.Ended);
        Assert.Equal(new[] { "down freemode", "up freemode" }, events);
        Assert.Single(Printed("Ad: hide native ad"));
    }

    void Touch(TouchPhase phase)
    {
        // Frame clears the touches at its end, so each touch lasts one frame.
        Input.touches.Add(new Touch { position = go.transform.position, phase = phase });
        Engine.Frame(0.25f);
    }

    [Fact]
    public void MultiresolutionStretchesXScaleAndPositionToTheScreen()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        GameObject wide = Scenes.Button("wide", 300, 320);
        Engine.Frame(0.25f);
        // At 1920x1080 the stretch is 640 / 960 * 1920 / 1080, about 1.185. So x 300 becomes about
        // 355.6, while y and the y scale stay as they were.
        float stretch = 640f / 960 * 1920 / 1080;
        Assert.Equal(stretch, wide.transform.localScale.x, 4);
        Assert.Equal(300 * stretch, wide.transform.position.x, 3);
        Assert.Equal(1, wide.transform.localScale.y);
        Assert.Equal(320, wide.transform.position.y);
    }
}
