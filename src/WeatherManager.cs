using UnityEngine;

/// <summary>
/// Switches between rain and clear at random intervals and spreads or clears mud overlays one at a
/// time.
/// </summary>
public class WeatherManager : MonoBehaviour
{
    /// <summary>
    /// Static so other systems can read the current weather without a reference.
    /// </summary>
    public static bool RainOrSnow = false;

    [Header("Weather Effects")]
    public ParticleSystem rainObj;

    [Header("Mud Overlay")]

    public GameObject[] mudOverlayObjects;


    bool isRaining;

    [SerializeField] float currentTimerCheck = 100;

    // Use this for initialization
    void Start()
    {
        // Int overload of Random.Range, so the first change comes after 80 to 149 whole seconds.
        currentTimerCheck = Random.Range(80, 150);
        ChangeWeather();
    }

    void Update()
    {
        currentTimerCheck -= Time.deltaTime;

        if (currentTimerCheck <= 0)
        {
            ChangeWeather();
            currentTimerCheck = Random.Range(80, 150);
        }
    }

    void ChangeWeather()
    {
        // When dry there is a 20% chance of rain; when raining, a 60% chance it keeps raining, so
        // wet spells last longer than they start.
        if (!isRaining)//Are we currently raining
        {
            //Don't Rain
            float rainChance = Random.value;
            if (rainChance < 0.2f)
            {
                RainOrSnow = true;
            }
            else
            {
                RainOrSnow = false;
            }
        }
        else
        {
            if (Random.value > 0.4f)
            {
                RainOrSnow = true;//Rain
            }
            else
            {
                RainOrSnow = false;//Sunny
            }
        }

        // Stops any mud spread or clear still scheduled so the two never run at once.
        CancelInvoke();
        if (RainOrSnow)
        {
            rainObj.gameObject.SetActive(true);
            isRaining = true;
            Invoke("ShowMud", Random.Range(2, 4.5f));
        }
        else
        {
            rainObj.gameObject.SetActive(false);
            isRaining = false;
            Invoke("HideMud", Random.Range(2, 4.5f));
        }
    }

    /// <summary>
    /// Turns on one random hidden overlay every 2 to 4.5 seconds until all are on. An empty overlay
    /// array counts as all on and stops at once.
    /// </summary>
    void ShowMud()
    {
        float rangeTime = Random.Range(2, 4.5f);//Change how fast we want mud levels to update
        bool allMaxMudOn = true; //can't see it yet
        for (int i = 0; i < mudOverlayObjects.Length; i++)
        {
            if (!mudOverlayObjects[i].activeSelf)
            {
                allMaxMudOn = false; //we can still see things
                break; //stop the forloop early 
            }
        }

        //No need to run the system anymore because we can't see any ground
        if (!allMaxMudOn)
        {
            //Calculate what goes on next

            int ranIntMud = Random.Range(0, mudOverlayObjects.Length);

            if (!mudOverlayObjects[ranIntMud].activeSelf)
            {
                mudOverlayObjects[ranIntMud].SetActive(true);
                Invoke("ShowMud", rangeTime);
            }
            else
            {
                // A pick that is already on retries next frame, so finishing can take many frames
                // when few tiles remain.
                Invoke("ShowMud", 0);//try again, this time successfully hopefully :)
            }
        }
        else
        {
            // This also cancels nothing else, since ChangeWeather is not scheduled with Invoke.
            CancelInvoke(); //stop the weather manager
        }

        
    }

    /// <summary>
    /// Mirror of ShowMud: hides one random shown overlay at a time until none remain.
    /// </summary>
    void HideMud()
    {
        float rangeTime = Random.Range(2, 4.5f);//Change how fast we want mud levels to update

        bool allGrassShown = true; //fully ugly
        for (int i = 0; i < mudOverlayObjects.Length; i++)
        {
            if (mudOverlayObjects[i].activeSelf)
            {
                allGrassShown = false; //not completely ugly yet
                break; //stop the forloop early 
            }
        }

        //No need to run the system anymore because we have an ugly park now
        if (!allGrassShown)
        {
            //Calculate what goes on next

            int ranIntMud = Random.Range(0, mudOverlayObjects.Length);

            if (mudOverlayObjects[ranIntMud].activeSelf)
            {
                mudOverlayObjects[ranIntMud].SetActive(false);
                Invoke("HideMud", rangeTime);
            }
            else
            {
                Invoke("HideMud", 0);//try again, this time successfully hopefully :)
            }
        }
        else
        {
            CancelInvoke(); //stop the weather manager
        }

        

    }
}
