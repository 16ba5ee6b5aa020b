/*
 * Toggles a global rain state with R and each frame eases the sun's intensity and the scene fog
 * toward rain or clear values, setting the fog colour and the rain particles directly. isRaining
 * is static, so other scripts such as Puddle read it without a reference.
 */
using UnityEngine;

public class Rain : MonoBehaviour
{
    public static bool isRaining;
    public Light Sun;
    public GameObject RainParticle;
    public Color FogColorNormal;
    public Color FogColorRain;



    // Start is called before the first frame update
    void Start()
    {
        Sun = Sun.GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("r"))
        {
            isRaining = !isRaining;
        }

        if(isRaining == true)
        {
            // The bound is checked before each step, so intensity can overshoot slightly; it falls
            // by 1/8 per second, so going from 1.4 to 0.8 takes about 4.8 seconds.
            if(Sun.intensity >= 0.8)
            {
                Sun.intensity -= (Time.deltaTime) / 8;
            }

            // Fog density moves by 0.01 per second, so going between 0.03 and 0.06 takes about 3
            // seconds.
            if(RenderSettings.fogDensity <= 0.06f)
            {
                RenderSettings.fogDensity += (Time.deltaTime) / 100;
            }
            

            RenderSettings.fogColor = FogColorRain;

            RainParticle.SetActive(true);
        }


        if(isRaining == false)
        {
            if(Sun.intensity <= 1.4)
            {
                Sun.intensity += (Time.deltaTime) / 8;
            }

            

            if(RenderSettings.fogDensity >= 0.03f)
            {
                RenderSettings.fogDensity -= (Time.deltaTime) / 100;
            }
            

            RenderSettings.fogColor = FogColorNormal;

            RainParticle.SetActive(false);
        }
    }
}
