/*
 * Wires the menu's free mode and challenge buttons. Each press plays the click sound through the
 * AudioScript on Main Camera, and each release loads the Help scene or LevelScene. Start also
 * starts the background music with code -1, which relies on AudioScript's Awake having created its
 * sources.
 */
using UnityEngine;

public class FreeModeOrChallengeClickListeners : MonoBehaviour 
{
    public GameObject FreeMode; 
    public GameObject Challenge; 
    private AudioScript mAudioScript;


    void Start()
    {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();


        FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += this.FreeModeClickListener;
        FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += this.FreeModeUpClickListener;


        Challenge.GetComponent<DialogButton>().TouchDown_Click_Event += this.ChallengeClickListener;
        Challenge.GetComponent<DialogButton>().TouchUp_Click_Event += this.ChallengeUpClickListener;



        mAudioScript.playMusic(-1);
    }

    void FreeModeClickListener(GameObject sender)
    {

        mAudioScript.playButtonClickSound();

    }

    void FreeModeUpClickListener(GameObject sender)
    {
        Debug.Log("Free Mode");
        // Free mode goes through the Help scene first.
        Application.LoadLevel("Help");
    }

    void ChallengeClickListener(GameObject sender)
    {

        mAudioScript.playButtonClickSound();
    }

    void ChallengeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("LevelScene");
    }
}
