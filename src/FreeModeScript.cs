/*
 * Runs every frame in free mode. Game time stops only while PauseButton is active in the
 * hierarchy. While it or GameOverScreen is shown, the jump, stand and home buttons and the
 * joystick are turned off, and Escape loads the main menu.
 */
using UnityEngine;

public class FreeModeScript : MonoBehaviour {

    public GameObject PauseButton;
    public GameObject GameOverScreen;

    public bool pauseEnabled;
    public GameObject Joystick;

	void Start () 
	{

	}

    void  Update() 
    {

        if (PauseButton.activeInHierarchy)
        {
            // Update still runs at timeScale 0, so the unpause is detected here.
            Time.timeScale = 0; 

         }
        else if(!PauseButton.activeInHierarchy)
        {
            Time.timeScale = 1; 

        }

        if (PauseButton.activeInHierarchy || GameOverScreen.activeInHierarchy)
        {
            // Disabling the component halts its Update, so these buttons ignore input.
            GameObject.Find("JumpSprite").GetComponent<DialogButton>().enabled = false;
            GameObject.Find("HorseSTandSprite").GetComponent<DialogButton>().enabled = false;
            GameObject.Find("HomeButton").GetComponent<DialogButton>().enabled = false;
          
         
            Joystick.SetActive(false);
        }
        else
        {
            GameObject.Find("JumpSprite").GetComponent<DialogButton>().enabled = true;
            GameObject.Find("HorseSTandSprite").GetComponent<DialogButton>().enabled = true;
            GameObject.Find("HomeButton").GetComponent<DialogButton>().enabled = true;
          
           
            Joystick.SetActive(true);
        }

        if(Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu3D");
        }
    }
}
