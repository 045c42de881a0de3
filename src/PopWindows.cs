/*
 * Runs the in-level display and pop-up panels. Each frame it counts up the elapsed time and shows
 * the total score stored in PlayerPrefs. Winning adds 1200 to that stored score. The win, fail and
 * pause panels all halt the timer through timeStop. Pausing freezes the Taxi rigidbody and Resume
 * releases it, while Next and Restart call the Allads object before loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopWindows : MonoBehaviour {
    public GameObject  CanLevelUp, CanLevelfail, CanPause;
    public Text TimerText, TotalScore;
    public GameObject Taxi;
    public float myTimer;
    bool timeStop = false;
    bool completed;
    public int Mistakes;
    public int points;
    public static PopWindows ins;
    public bool Refill;
    public Allads Alladsobj;

    // Use this for initialization
    void Start ()
    {
        Alladsobj  = FindObjectOfType(typeof(Allads)) as Allads;
        Alladsobj.Admobint();
        // Only the first instance becomes ins; later ones skip the rest of Start, but the Admobint
        // call above has already run.
        if (ins == null)
        {
            ins = this;
        }
        else
        {
            return;
        }
        int index = PlayerPrefs.GetInt("SelectedCarIndex");
	}
	
	// Update is called once per frame
    void Update ()  
    {
        // GetKey is true on every frame the key is held, so Pause runs repeatedly while Escape is
        // down.
        if (Input.GetKey(KeyCode.Escape))
            Pause();
        TotalScore.text = PlayerPrefs.GetInt("PlayerScore").ToString();
        // The win, fail and pause panels set timeStop, which freezes the shown time.
        if (!timeStop && myTimer >= 0)
        {
            ConvertTime();
        }
    }
    void ConvertTime()
    {
        
        myTimer += Time.deltaTime;

      
        
        // For example, a myTimer of 125.7 gives minute 2 and second 5, shown as 2:05.
        int minute = Mathf.FloorToInt(myTimer / 60);
        int second = Mathf.FloorToInt(myTimer - minute * 60);

        TimerText.text = string.Format("{0:0}:{1:00}",minute, second);

    }

    public void LevelUp(bool trigger)
    {
        if (trigger)
        {
            PlayerScore();
            CanLevelUp.SetActive(true);
            timeStop = true;
        
            trigger = false;
        }
    }
  
    public void PlayerScore()
    {
        // A missing key reads as 0, so the first win stores 1200.
        int score = PlayerPrefs.GetInt("PlayerScore");
        score += 1200;
        PlayerPrefs.SetInt("PlayerScore" , score);
    }
    public void LevelFail(bool trigger)
    {
        if (trigger)
        {
            CanLevelfail.SetActive(true);
            timeStop = true;
         
            trigger = false;
        }
    }

    public void Next()
    {

        Alladsobj.unityWithApplovin();

       // The current level is recorded as completed before returning to level select.
       MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        SceneManager.LoadScene("LevelSelect");
    }
    public void Back()
    {
        SceneManager.LoadScene("MainMenu");
    }
    public void Restart()
    {
        Alladsobj.unityWithApplovin();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void Pause()
    {
        timeStop = true;
        CanPause.SetActive(true);
        // FreezeAll stops the taxi from moving and rotating; Resume sets None, which clears every
        // constraint on the rigidbody.
        Taxi.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
      
    }
    public void Resume()
    {
        timeStop = false;
        CanPause.SetActive(false);
       
        Taxi.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }
  
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.app");
    }
   
   
}
