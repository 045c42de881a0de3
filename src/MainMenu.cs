/*
 * Handles the main menu's buttons. Each public method is wired to a UI button and does one of
 * these: loads a scene, opens a store page, toggles a panel, mutes audio or saves the chosen
 * control scheme to PlayerPrefs. Exiting goes through a rate prompt first. ExitBtn shows rate,
 * LaterRate swaps it for the exit panel, and YesExitBtn quits or NoExitBtn hides that panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
  public GameObject MainPanel; 
  public GameObject rate,exit,settings;
  public Button Volume;
  public Sprite VolOn, VolOff;
  /// <summary>
  /// Tracks the mute state; false means the next press of the volume button mutes.
  /// </summary>
  bool switchVol = false;
  public Allads AlladsObj;
	// Use this for initialization
	void Start ()
    {
    // Play calls through this reference, so an Allads object must exist in the scene when the menu
    // starts.
    AlladsObj = FindObjectOfType(typeof(Allads)) as Allads; 
    }
	
	// Update is called once per frame
	void Update () {
	}



    public void Play()
    {
        AlladsObj.ChartBoostInt();
        
        SceneManager.LoadScene("LevelSelect");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.app");
    }
    public void Settings()
    {
        settings.SetActive(true);
    }
  
    public void ExitBtn()
    {
        rate.SetActive(true);
    }
    public void YesExitBtn()
    {
    
        Application.Quit(); 
    }
    public void NoExitBtn()
    {
        exit.SetActive(false);
    }
    /// <summary>
    /// Opens the game's store page and closes the prompt without showing the exit confirmation.
    /// </summary>
    public void NowRate()
    {
        RateUs();
        rate.SetActive(false);
    }
    public void LaterRate()
    {
        rate.SetActive(false);
        exit.SetActive(true);
    }
    public void VolumeTrigger()
    {
        // On the first press switchVol becomes true, so volume is set to 0 and the sprite to
        // VolOff; the second press restores 1 and VolOn.
        switchVol = !switchVol;
        if (!switchVol)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;

        // The sprite is picked from the volume just set, so the icon always matches the listener.
        if (AudioListener.volume == 1)
            Volume.GetComponent<Image>().sprite = VolOn;
        if (AudioListener.volume == 0)
            Volume.GetComponent<Image>().sprite = VolOff;
    }
    public void Steering()
    {
        // The chosen scheme is saved under the key Controls as Steer, Tilt or Touch, and the
        // settings panel then closes.
        PlayerPrefs.SetString("Controls", "Steer");
      
        settings.SetActive(false);
    }
    public void Tilt()
    {
        PlayerPrefs.SetString("Controls", "Tilt");
        settings.SetActive(false);
    }
    public void Touch()
    {
        PlayerPrefs.SetString("Controls", "Touch");
        settings.SetActive(false);
    }
    public void CloseSettings()
    {
        settings.SetActive(false);
    }
    


}
