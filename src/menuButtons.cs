/*
 * Button handlers for the start menu and the pause menu; each plays the shared click sound before
 * acting. DayNightCycle also plays this Click source when Escape toggles the pause menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuButtons : MonoBehaviour
{
    public AudioClip click;
    public AudioSource Click;

    public GameObject howToPanel;

    //In-game-Menu
    public DayNightCycle DNC;

    // Start is called before the first frame update
    void Start()
    {
        howToPanel.SetActive(false);
        Click.clip = click;
    }

    public void getStarted() {
        openHowTo();
    }
    
    public void startGame()
    {
        Click.Play();
        // Loads the game scene by name; that scene has to be in the build settings.
        SceneManager.LoadScene("SampleScene");
    }

    public void quitGame()
    {
        Click.Play();
        Application.Quit();
    }

    public void openHowTo() 
    {
        howToPanel.SetActive(true);
        Click.Play();
    }

    public void closeHowTo() 
    {
         howToPanel.SetActive(false);
         Click.Play();
    }


    //pause Menu
    public void resumeGame()
    {
        Click.Play();
        // pauseGame toggles, so calling it while paused hides the menu and restarts the clock.
        DNC.pauseGame();
        
    }
}
