/*
 * Handles the level-complete screen. Showing it requests an interstitial ad, and pressing Next
 * plays the click sound and shows the loading sprite. Releasing Next loads the following stage
 * after a two-second wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameCompletionClickListeners : MonoBehaviour {

    public GameObject NextButton; 
   
	public GameObject Controls;
    
    private AudioScript mAudioScript;

    // Use this for initialization
    void Start () 
    {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();


		if (NextButton != null)
        {
            NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.NextButtonClickListener;
            NextButton.GetComponent<DialogButton>().TouchUp_Click_Event += this.NextButtonUpClickListener;
        }

	}


    void OnEnable()
    {

        // The counter's parity alternates placements: 0, which is also the value when the key is
        // missing, picks GamePlay and stores 1; the next showing picks GamePlay1 and stores 2.
        if (PlayerPrefs.GetInt("GamePlayAd") % 2 == 0)
        {
            GssAdSdk.MelrovikAds.getInterestitial("GamePlay");
            PlayerPrefs.SetInt("GamePlayAd", PlayerPrefs.GetInt("GamePlayAd") + 1);
        } 
        else
        {
            GssAdSdk.MelrovikAds.getInterestitial("GamePlay1");
            PlayerPrefs.SetInt("GamePlayAd", PlayerPrefs.GetInt("GamePlayAd") + 1);
        }
    }


    void NextButtonClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
        GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled = true;
       
    }

    IEnumerator loadNextLevel()
    {
        // WaitForSeconds follows Time.timeScale, so the wait only elapses while game time runs.
        yield return new WaitForSeconds(2);

        StaticVariables.game_Pause = false;

        // SelectedLevel 3 is saved as 4, and Stage4 loads.
        int nextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
        print(nextLevel);
        PlayerPrefs.SetInt("SelectedLevel", nextLevel);
        Application.LoadLevel("Stage" + nextLevel); 

    }


    void NextButtonUpClickListener(GameObject sender)
    {
        StartCoroutine(loadNextLevel());

    }

}
