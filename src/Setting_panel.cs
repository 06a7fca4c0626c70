using UnityEngine;

/// <summary>
/// Switches between arrow buttons and the steering wheel, and saves the choice under "Control" as
/// "button" or "steering".
/// </summary>
public class Setting_panel : MonoBehaviour
{
    public GameObject steer_off;
    public GameObject steer_on;
    public GameObject arrow_off;
    public GameObject arrow_on;

    public RCC_CarControllerV3 rcc_car;
    public GameObject steering;
    public GameObject left;
    public GameObject right;
    private GameObject car;



    void Start()
    {
        

    }

    /// <summary>
    /// Restores the toggle visuals from the saved mode, which SettingsControls saves under the same
    /// names. Any other value, such as none or "accelerometer", leaves the scene's defaults.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetString("Control") == "button")
        {
            arrow_off.SetActive(false);
            arrow_on.SetActive(true);

            steer_on.SetActive(false);
            steer_off.SetActive(true);
        }
        if (PlayerPrefs.GetString("Control") == "steering")
        {
            arrow_off.SetActive(true);
            arrow_on.SetActive(false);

            steer_on.SetActive(true);
            steer_off.SetActive(false);
        }
        
        }

  

    // Update is called once per frame
    void Update()
    {

    }

    public void Arrow_btn()
    {
        // Both branches set time scale to 0, so the game stays paused while this panel is used.
        if (arrow_off.activeSelf)
        {
            Time.timeScale = 0f;
            arrow_off.SetActive(false);
            arrow_on.SetActive(true);

            steer_on.SetActive(false);
            steer_off.SetActive(true);

            right.SetActive(true);
            left.SetActive(true);

            steering.SetActive(false);


            PlayerPrefs.SetString("Control", "button");
            


        }
        else
        {
            Time.timeScale = 0f;
        }
    }
    public void Steer_btn()
    {
        // Acts only when steer is off, so tapping the active mode just pauses.
        if (steer_off.activeSelf)
        {
            Time.timeScale = 0f;
            arrow_off.SetActive(true);
            arrow_on.SetActive(false);

            steer_on.SetActive(true);
            steer_off.SetActive(false);

            right.SetActive(false);
            left.SetActive(false);

            steering.SetActive(true);

            PlayerPrefs.SetString("Control", "steering");
        }
        else
        {
            Time.timeScale = 0f;
        }
    }




}
