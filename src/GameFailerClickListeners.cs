/*
 * Handles the level-failed screen. Showing it requests an interstitial, using the same alternating
 * counter as the completion screen. Each button plays the click sound on press; Main Menu returns
 * to MainMenu3D, and Retry reloads the current scene.
 */
using UnityEngine;

public class GameFailerClickListeners : MonoBehaviour
{

    public GameObject MainMenuButton; 
    public GameObject RetryButton; 
	public GameObject Controls;
    
    private AudioScript mAudioScript;

    // Use this for initialization
    void Start () 
    {
        // HudCamera must carry an AudioScript, or the press handlers throw.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

		MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.MainMenuClickListener;
        MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += this.MainMenuUpClickListener;

		RetryButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.RetryButtonClickListener;
        RetryButton.GetComponent<DialogButton>().TouchUp_Click_Event += this.RetryButtonUpClickListener;
	}

     void OnEnable()
    {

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


    void MainMenuClickListener(GameObject sender)
    {

        mAudioScript.playButtonClickSound();
    }

    void MainMenuUpClickListener(GameObject sender)
    {

        // Static state survives the scene load, so the pause flag is cleared before leaving.
        StaticVariables.game_Pause = false;

        Application.LoadLevel("MainMenu3D"); 
    }

	
	void RetryButtonClickListener(GameObject sender)
	{
        print("Retry");
        mAudioScript.playButtonClickSound();
					 
    }

	void RetryButtonUpClickListener(GameObject sender)
	{
        StaticVariables.game_Pause = false;

        RetryButton.SetActive(true);
		Controls.SetActive(false);
		
		// Reloads the current scene by its build index, so the same level restarts.
		Application.LoadLevel(Application.loadedLevel);

        
	}

}
