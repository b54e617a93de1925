// The start: does the engine's part for the scripts of src/ on the stand-in of stubs/, and prints
// what they do.
using System;
using UnityEngine;

Console.WriteLine("== Main menu: the music starts");
Scenes.MainMenu();
// The first frame sends Awake, OnEnable and Start to the new scripts; bgMusic is expected to play
// here.
Engine.Frame(0.25f);
Console.WriteLine("-- click beside both buttons");
// Both buttons are 180 off on x, past their half width of 50, so Physics.Raycast hits neither and
// nothing loads.
Scenes.Click(new Vector3(480, 600, 0));
Console.WriteLine("-- click on Free Mode");
// LoadLevel only records the name, so the menu stays in the scene and the Challenge click still
// finds its button.
Scenes.Click(GameObject.Find("freemode").transform.position);
Console.WriteLine("-- click on Challenge");
Scenes.Click(GameObject.Find("challange").transform.position);

Console.WriteLine("== Stage 1");
FreeModeScript stage = Scenes.Stage();
Engine.Frame(0.25f);
GameObject horse = GameObject.Find("Horse_Prefab");
GameObject wall = GameObject.Find("Wall");

Console.WriteLine("-- the wall enters Carrot1");
GameObject.Find("Carrot1").SendMessage("OnTriggerEnter", wall.GetComponent<Collider>());
Console.WriteLine("CarrotCount " + StaticVariables.CarrotCount);
Console.WriteLine("-- the horse enters both carrots");
GameObject.Find("Carrot1").SendMessage("OnTriggerEnter", horse.GetComponent<Collider>());
GameObject.Find("Carrot2").SendMessage("OnTriggerEnter", horse.GetComponent<Collider>());
// Each carrot counts once and is destroyed, which removes it from the scene, so this prints
// CarrotCount 2, carrots left: False.
Console.WriteLine("CarrotCount " + StaticVariables.CarrotCount + ", carrots left: " + (GameObject.Find("Carrot1") || GameObject.Find("Carrot2")));

Console.WriteLine("-- the horse walks to (10, 0, 10), then touches the wall at (11, 0, 11)");
horse.transform.position = new Vector3(10, 0, 10);
Engine.Frame(0.25f);
horse.SendMessage("OnCollisionEnter", new Collision { gameObject = wall });
horse.transform.position = new Vector3(11, 0, 11);
// The wall at (13, 0, 13) holds the horse two back from its last free place, 10 - 2 = 8, so (8, 0,
// 8) prints.
Engine.Frame(0.25f);
Console.WriteLine("horse at " + horse.transform.position);
Console.WriteLine("-- the contact ends, the horse walks to (12, 0, 12)");
horse.SendMessage("OnCollisionExit", new Collision { gameObject = wall });
horse.transform.position = new Vector3(12, 0, 12);
Engine.Frame(0.25f);
Console.WriteLine("horse at " + horse.transform.position);

Console.WriteLine("-- sounds: walk (6) on two frames running, sniff (1), crash (9), stop walking, walk again");
AudioScript audio = GameObject.Find("HudCamera").GetComponent<AudioScript>();
audio.playMusic(6);
Engine.Frame(0.25f);
// This second walk call is expected to play nothing, because a gait restarts only after
// stopWalkingSound.
audio.playMusic(6);
audio.playMusic(1);
audio.playMusic(9);
audio.stopWalkingSound();
audio.playMusic(6);

Console.WriteLine("-- pause on, then off");
stage.PauseButton.SetActive(true);
// While timeScale is 0, each Frame adds 0 to Time.time, so waiting coroutines do not move on.
Engine.Frame(0.25f);
PrintPause();
stage.PauseButton.SetActive(false);
Engine.Frame(0.25f);
PrintPause();

Console.WriteLine("-- the win screen shows; Next is pressed and released");
Scenes.WinScreen.SetActive(true);
Engine.Frame(0.25f);
Scenes.Click(GameObject.Find("NextButton").transform.position);
Console.WriteLine("loading shown " + GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled);
Console.WriteLine("-- two seconds pass");
// The Next routine is due two seconds after the click's release frame, so this frame loads Stage2
// and sets SelectedLevel to 2.
Engine.Frame(1);
Engine.Frame(1);
Console.WriteLine("SelectedLevel " + PlayerPrefs.GetInt("SelectedLevel"));
Scenes.WinScreen.SetActive(false);

Console.WriteLine("-- the lose screen shows; Retry, then Main Menu");
stage.GameOverScreen.SetActive(true);
Engine.Frame(0.25f);
Scenes.Click(GameObject.Find("RetryButton").transform.position);
// The bool cast turns a null find into false; Retry is expected to make both values print False.
Console.WriteLine("Controls shown " + (bool)GameObject.Find("Controls") + ", game_Pause " + StaticVariables.game_Pause);
Scenes.Click(GameObject.Find("MainMenuButton").transform.position);

Console.WriteLine("-- Escape");
// Frame clears keysUp at its end, so Escape counts for one frame only.
Input.keysUp.Add(KeyCode.Escape);
Engine.Frame(0.25f);

void PrintPause()
{
    Console.Write("timeScale " + Time.timeScale + ", buttons enabled:");
    foreach (string name in new[] { "JumpSprite", "HorseSTandSprite", "HomeButton" })
    {
        Console.Write(" " + name + " " + GameObject.Find(name).GetComponent<DialogButton>().enabled);
    }
    Console.WriteLine(", joystick shown " + stage.Joystick.activeSelf);
}
