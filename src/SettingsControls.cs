/*
 * Sets the mobile control mode for RCC. There are three handlers, and each acts only while its own
 * off object is active: it sets the RCC_Settings singleton flags, swaps the on and off objects of
 * all three modes, and saves the mode name under "Control". Every frame, Update reactivates the on
 * object that matches the saved name, and Setting_panel reads the same key.
 */
using UnityEngine;

public class SettingsControls : MonoBehaviour
{

	/// <summary>
	/// RCC_Settings.Instance is fetched on every access, not cached.
	/// </summary>
	private RCC_Settings RCCSettings { get { return RCC_Settings.Instance; } }
	public GameObject button_on;
    public GameObject button_off;
    public GameObject steering_on;
    public GameObject steering_off;
    public GameObject accelerometer_on;
    public GameObject accelerometer_off;

    // Use this for initialization
    void Start()
	{
		



    }
	
	// Update is called once per frame
	void Update()
	{
        // This only turns objects on and never hides the other modes' on objects, which the
        // handlers do. An unset or unknown value activates none.
        if (PlayerPrefs.GetString("Control") =="button")
        {
            button_on.SetActive(true);


        }
        else if (PlayerPrefs.GetString("Control") == "steering")
        {
            steering_on.SetActive(true);

        }
        else if (PlayerPrefs.GetString("Control") == "accelerometer")
        {
            accelerometer_on.SetActive(true);

        }
    }

	#region CONTROLS

	/// <summary>
	/// Changes to buttons control.
	/// </summary>
	public void Button_control()
	{
	// Because the handler acts only when the off object shows, a second press does nothing, so
	// settings and PlayerPrefs are written once per change.
	if (button_off.activeSelf)
        {
            button_off.SetActive(false);
            button_on.SetActive(true);
            RCCSettings.controllerType = RCC_Settings.ControllerType.Mobile;
            RCCSettings.uiType = RCC_Settings.UIType.UI;
            RCCSettings.useSteeringWheelForSteering = false;
            RCCSettings.useAccelerometerForSteering = false;

            accelerometer_off.SetActive(true);
            accelerometer_on.SetActive(false);
            steering_off.SetActive(true);
            steering_on.SetActive(false);
            // This string must match the names that Update and Setting_panel compare against.
            PlayerPrefs.SetString("Control", "button");
        }
             else
        {

        }
            
    }

	/// <summary>
	/// Sets mobile controller type to UI.
	/// </summary>
	public void steering_control()
	{
        if (steering_off.activeSelf)
        {
            steering_off.SetActive(false);
            steering_on.SetActive(true);
            RCCSettings.controllerType = RCC_Settings.ControllerType.Mobile;
            RCCSettings.uiType = RCC_Settings.UIType.UI;
            // The steering wheel and accelerometer flags are set as a pair, one true and one
            // false, so at most one of them is enabled.
            RCCSettings.useSteeringWheelForSteering = true;
            RCCSettings.useAccelerometerForSteering = false;

            accelerometer_off.SetActive(true);
            accelerometer_on.SetActive(false);
            button_off.SetActive(true);
            button_on.SetActive(false);
            PlayerPrefs.SetString("Control", "steering");
        }
        else
        {

        }
    }

	/// <summary>
	/// Sets mobile controller type to UI.
	/// </summary>
	public void accelerometer_control()
	{

        if (accelerometer_off.activeSelf)
        {
            accelerometer_off.SetActive(false);
            accelerometer_on.SetActive(true);
            RCCSettings.controllerType = RCC_Settings.ControllerType.Mobile;
            RCCSettings.uiType = RCC_Settings.UIType.UI;

            RCCSettings.useAccelerometerForSteering = true;
            RCCSettings.useSteeringWheelForSteering = false;

            steering_off.SetActive(true);
            steering_on.SetActive(false);
            button_off.SetActive(true);
            button_on.SetActive(false);
            PlayerPrefs.SetString("Control", "accelerometer");
        }
        else
        {

        }
    }
  

    #endregion


}
