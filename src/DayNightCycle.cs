/*
 * Runs a one-day game clock counted in seconds, shows it as hours and minutes, turns the sun with
 * it and toggles a pause menu. Update advances the clock only while timeOn is true, and pauseGame
 * is the single switch that flips both the menu and timeOn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class DayNightCycle : MonoBehaviour
{
    public menuButtons menu;
    
    public float time;
    public TimeSpan currentTime;
    public Transform SunTransform;
    public Light Sun;
    public Text timeText;
    public int days;

    public float intensity;

    public int TimeSpeed;

    public bool timeOn;

    public GameObject pauseMenu;

    
    // Start is called before the first frame update
    void Start()
    {
        timeOn = true;
        pauseMenu.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {   
        if(timeOn)
        {
            ChangeTime();
        }

        if(Input.GetKeyDown("o"))
        {
            // Skips the clock ahead; the early return also skips the Escape check for this frame.
            time += 1000;
            return;
        }

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            menu.Click.Play();
            pauseGame();
        }
    }

    public void ChangeTime()
    {
        time += Time.deltaTime * TimeSpeed;
        if (time > 86400)
        {
            days++;  //increment the cycle
            // The overflow past 86400 is carried into the next day.
            time -= 86400;
        }


        currentTime = TimeSpan.FromSeconds(time);
        string[] TimeText = currentTime.ToString().Split(':');
        timeText.text = TimeText[0] + ":" + TimeText[1];

        // The angle is 0 at 06:00 (21600 s) and 90 at noon, so each hour turns the sun by 15
        // degrees.
        SunTransform.rotation = Quaternion.Euler(new Vector3((time - 21600) / 86400 * 360, 0, 0));

        // intensity climbs from 0 at midnight to 1 at noon and falls back towards 0; at 18:00
        // (64800 s) the second branch gives 1 + (43200 - 64800) / 43200 = 0.5.
        if (time < 43200)
        {
            intensity = 1 - ((43200 - time)) / (43200);  //between 0 and 1
        }

        else if (time >= 43200) //if time is past midday
        {
            intensity = 1 - ((43200 - time)) / (43200) * -1;
        }

    }

    public void pauseGame()
    {
        if(timeOn){
            pauseMenu.SetActive(true);
            timeOn = false; 
        }

        else if(!timeOn)
        {
            pauseMenu.SetActive(false);
            timeOn = true;
        }
    }
}
