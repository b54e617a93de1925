using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part, as a scene would hold it: the objects the scripts look up by name or tag,
/// wired with blank clips and sprites, and the input a player gives.
/// </summary>
public static class Scenes
{
    public static GameObject WinScreen;

    public static void MainMenu()
    {
        Engine.Reset();
        AudioCamera("Main Camera", "MainCamera");
        new GameObject("HUD Camera") { tag = "HUDCamera" }.AddComponent<Camera>();
        FreeModeOrChallengeClickListeners menu = new GameObject("Menu").AddComponent<FreeModeOrChallengeClickListeners>();
        menu.FreeMode = Button("freemode", 300, 320);
        menu.Challenge = Button("challange", 660, 320);
    }

    /// <summary>
    /// Stage 1, with its win and lose screens hidden; the lose screen is the GameOverScreen.
    /// </summary>
    public static FreeModeScript Stage()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("SelectedLevel", 1);
        Application.loadedLevel = 3;
        AudioCamera("HudCamera", "HUDCamera");

        FreeModeScript stage = new GameObject("Stage").AddComponent<FreeModeScript>();
        stage.PauseButton = new GameObject("PauseButton");
        stage.PauseButton.SetActive(false);
        stage.Joystick = new GameObject("Joystick");
        Button("JumpSprite", 800, 100);
        Button("HorseSTandSprite", 900, 100);
        Button("HomeButton", 60, 580);

        GameObject horse = new GameObject("Horse_Prefab");
        horse.AddComponent<CollisionScript>();
        horse.AddComponent<Collider>();
        new GameObject("Wall") { tag = "Wall" }.AddComponent<Collider>().transform.position = new Vector3(13, 0, 13);
        new GameObject("carrot").AddComponent<AudioSource>().clip = new AudioClip { name = "carrot" };
        new GameObject("Carrot1").AddComponent<CarrotBehaviour>();
        new GameObject("Carrot2").AddComponent<CarrotBehaviour>();

        GameObject controls = new GameObject("Controls");
        new GameObject("loading").AddComponent<SpriteRenderer>().enabled = false;
        WinScreen = new GameObject("WinScreen");
        GameCompletionClickListeners win = WinScreen.AddComponent<GameCompletionClickListeners>();
        win.NextButton = Button("NextButton", 480, 320);
        win.Controls = controls;
        WinScreen.SetActive(false);

        stage.GameOverScreen = new GameObject("GameOverScreen");
        GameFailerClickListeners lose = stage.GameOverScreen.AddComponent<GameFailerClickListeners>();
        lose.MainMenuButton = Button("MainMenuButton", 300, 450);
        lose.RetryButton = Button("RetryButton", 660, 450);
        lose.Controls = controls;
        stage.GameOverScreen.SetActive(false);
        return stage;
    }

    /// <summary>
    /// A camera with AudioScript, each clip a blank one named after its field.
    /// </summary>
    public static AudioScript AudioCamera(string name, string tag)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.AddComponent<Camera>();
        AudioScript audio = go.AddComponent<AudioScript>();
        foreach (FieldInfo clip in typeof(AudioScript).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            clip.SetValue(audio, new AudioClip { name = clip.Name });
        }
        return audio;
    }

    /// <summary>
    /// A 100x60 sprite button tagged "Button", at x, y on the screen.
    /// </summary>
    public static GameObject Button(string name, float x, float y)
    {
        GameObject go = new GameObject(name) { tag = "Button" };
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<Collider>().size = new Vector3(100, 60, 1);
        go.AddComponent<SpriteRenderer>();
        DialogButton button = go.AddComponent<DialogButton>();
        button.hasTexture = true;
        button.texture1 = new Sprite { name = name + " up" };
        button.texture2 = new Sprite { name = name + " down" };
        return go;
    }

    /// <summary>
    /// The mouse goes down on a point for one frame and up on the next.
    /// </summary>
    public static void Click(Vector3 point)
    {
        Input.mousePosition = point;
        Input.mouseButton = true;
        Engine.Frame(0.25f);
        Input.mouseButton = false;
        Engine.Frame(0.25f);
    }
}
