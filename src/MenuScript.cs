/*
 * Runs the garage menu: it shows one preview car at a time, sells cars and tracks against the
 * balance stored under "TotalMoney", records the chosen mode and track, and then loads the track
 * scene asynchronously. The flow goes from car choice (PrevCar/NextCar) to NextMode_btn,
 * SelectMode and NextTrack_btn, then to PrevTrack/NextTrack and PlayGame, with the Back methods
 * reversing each step. Ownership, selection and settings live in PlayerPrefs keys such as
 * "carN_buy", "trackN_buy", "SetCar", "TrackMode" and "TrackIndex", so they outlive the scene. The
 * static CarIndex and TrackIndex hold the current choice. Update mirrors the preview car's stats
 * into sliders each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using RGSK;

public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Static, so other scenes can read it. It indexes Cars, car_power and cost_cars together.
    /// PrevCar and NextCar wrap it so it stays within 0..Cars.Count-1.
    /// </summary>
    public static int CarIndex = 0;

    [Header("Cars")]
    public List<GameObject> Cars = new List<GameObject>();

    public GameObject top_panel;
    public GameObject bottom_panel;
    public GameObject options_panel;
    /// <summary>
    /// Position and rotation that each spawned preview car copies.
    /// </summary>
    public Transform point;
    private int typeUpgrade;
    public GameObject prev_car, next_car, unlock_car_btn;
    public Text price_car_text;
    private int CarCount;
    public GameObject back_garage_btn;    
    public GameObject next_mode_btn;    
    /// <summary>
    /// Read at position CarIndex by showCarinfo and BuyCar, so it needs an entry for every car
    /// index those switches handle (0 to 6).
    /// </summary>
    public int[] cost_cars;
    public float car_rpm;
    public float car_torque;
    public Text car_weight_text, car_speed_text, car_power_text;
    public Slider VehicleSpeed, VehiclePower, VehicleWeight, VehicleEngineTorque, VehicleEngineRPM, VehicleBrake;

	[Header("Track Mode")]
	public GameObject panel_mode;

	[Header("Tracks")]
	public GameObject track_panel;
	public GameObject unlock_track_btn;
	/// <summary>
	/// One preview object per track. PrevTrack and NextTrack deactivate them all and then
	/// reactivate only the one at TrackIndex.
	/// </summary>
	public GameObject[] Trackobj;
	public GameObject prev_track, next_track;
	/// <summary>
	/// Static and reset to 0 in Start. PlayGame loads build index TrackIndex + 1.
	/// </summary>
	public static int TrackIndex;
	private int TrackCount;
	public Text price_track_text;
	public GameObject next_track_btn;
	public GameObject play_btn;
	public GameObject back_mode_btn;	
	public int[] cost_tracks;

	[Header("Camera")]
	public MenuCamera camera;

	[Header("Audio")]
	public Toggle audioToggle;

	[Header("Buy Cars & Track")]
	public GameObject buy_car_panel;
	public Text car_price;
	public GameObject buy_track_panel;
	public Text track_price;		
	public GameObject Cost;
	
	[Header("Cars attributes")]
	public int[] car_power;
	public GameObject panel_not_money;
	public GameObject no_ads_btn;
	
	public GameObject playerObj;
	public int car_index;
	private int SetCar;

	[Header("Text Prices")]
	private string money_txt;
	private string gold_txt;

	[Header("Loading Level")]
	public Slider slider;
	public Text progressText;
	public GameObject loading;
	public GameObject panel_background;
	public GameObject slider_obj;
	
	public GameObject back_setting_btn;
	public GameObject setting_btn;
	
	public GameObject customize_btn;
	
	public GameObject time_drift_ok;
	public GameObject slalom_ok;
	public GameObject checkpoint_ok;
	public GameObject training_ok;
	public GameObject game_story_ok;
	
	[Header("GameStory")]
	public GameObject open_map_btn;
	
    void Start()
    {        	
    	// These suffixes must be set before showCarinfo, a few lines below, appends money_txt to
    	// the price label.
    	money_txt = " $";
    	gold_txt = " g";
    	    				
		// Seeds the saved car choice on first run, so the GetInt below finds an explicit value.
		if (!PlayerPrefs.HasKey("SetCar"))
        {
            PlayerPrefs.SetInt("SetCar", 0);
        }

		// The track choice restarts at the first track each time this menu loads. The stored
		// "TrackIndex" preference is not read back here.
		TrackIndex = 0;
		
        car_index = PlayerPrefs.GetInt("SetCar", 0);
		CarIndex = car_index;
		CarIndex = 0;

    	// The preview is a live copy of the prefab with ScoreDrift switched off and the controller
    	// on. Update reads the controller's values from this copy.
    	playerObj = Instantiate(Cars[CarIndex], point.transform.position, point.transform.rotation);
    	
    	playerObj.GetComponent<ScoreDrift>().enabled = false;
        playerObj.GetComponent<RCC_CarControllerV3>().enabled = true;
        
		showCarinfo();
		
		// Seeds defaults for settings that are read elsewhere, so those reads find a stored value
		// on first run.
		if (!PlayerPrefs.HasKey("Control"))
        {
            PlayerPrefs.SetString("Control", "button");
        }
        
        if (!PlayerPrefs.HasKey("Audio"))
        {
            PlayerPrefs.SetString("Audio", "ON");
        }
        
        if (!PlayerPrefs.HasKey("Remove_ads"))
        {
            PlayerPrefs.SetInt("Remove_ads", 0);
        }

		camera.distance = 6f;		

        if (PlayerPrefs.GetInt("Remove_ads") == 1)
        {
            no_ads_btn.SetActive(false);
        }

        // Sets the toggle from the stored setting. UpdateAudio, below, then applies the matching
        // AudioListener.pause state and writes the same value back.
        if (PlayerPrefs.GetString("Audio", "ON") == "OFF")
        {
            audioToggle.isOn = false;
        }
        if (PlayerPrefs.GetString("Audio", "ON") == "ON")
        {
            audioToggle.isOn = true;
        }
        
        // Saved quality is only applied once "start_game" equals 1. The stored value is the level
        // itself, as InGame and SelectQualityGame store it.
        if (PlayerPrefs.GetInt("start_game") == 1){
        	int qualityIndex = PlayerPrefs.GetInt("QualitySettings");
        	QualitySettings.SetQualityLevel(qualityIndex, true);
        }
        
        UpdateAudio();

		// Fixed slider ranges for the stat display. A Slider clamps its value to its range, so a
		// car with a maxspeed of 400 shows a full speed bar, the same as 350.
		VehicleSpeed.maxValue = 350;
		VehicleWeight.maxValue = 2000;
		VehiclePower.maxValue = 800;
		VehicleEngineRPM.maxValue = 4500;
		VehicleEngineTorque.maxValue = 4000;
		VehicleBrake.maxValue = 3500;

	}
	
    public void Close_panel_not_money()
    {
        panel_not_money.SetActive(false);
    }
    
    /// <summary>
    /// Pauses or resumes all audio through the global AudioListener.pause and persists the choice
    /// as "ON"/"OFF". The toggle state is the only input.
    /// </summary>
    public void UpdateAudio()
    {
        if (audioToggle.isOn == true)
        {
        	AudioListener.pause = false;
            PlayerPrefs.SetString("Audio", "ON");
        }
        else
        {
        	AudioListener.pause = true;
            PlayerPrefs.SetString("Audio", "OFF");
        }
    }
    
 	public void Options()
    {
        options_panel.SetActive(true);
        setting_btn.SetActive(false);
        back_setting_btn.SetActive(true);
    }
    
    public void BackOptions()
    {
        options_panel.SetActive(false);
        setting_btn.SetActive(true);
        back_setting_btn.SetActive(false);
    }
    
    /// <summary>
    /// quality is 1-based, coming from the UI, and Unity's level is 0-based. For example, quality 3
    /// applies and stores level 2.
    /// </summary>
    public void SelectQualityGame(int quality)
    {
        QualitySettings.SetQualityLevel(quality - 1, true);
        PlayerPrefs.SetInt("QualitySettings", quality - 1);
    }

	void Update()
    {
    	// Runs every frame and looks the components up on playerObj each time, so playerObj must
    	// always reference a live car with these components. Power is read from car_power and not
    	// from the car.
    	VehicleSpeed.value = playerObj.GetComponent<RCC_CarControllerV3>().maxspeed;
    	VehicleWeight.value = playerObj.GetComponent<Rigidbody>().mass;
    	VehiclePower.value = car_power[CarIndex];
    	VehicleEngineRPM.value = playerObj.GetComponent<RCC_CarControllerV3>().maxEngineRPM;
    	VehicleEngineTorque.value = playerObj.GetComponent<RCC_CarControllerV3>().engineTorque;
    	VehicleBrake.value = playerObj.GetComponent<RCC_CarControllerV3>().brakeTorque;
    }

    /// <summary>
    /// Steps back with wraparound. With 7 cars, index 0 becomes 6.
    /// </summary>
    public void PrevCar()
    { 
    	CarIndex -= 1;
        if (CarIndex < 0)
        {
            CarIndex = Cars.Count - 1;
        }
        
        // FindGameObjectWithTag returns a single object, so the loop repeats once per car to clear
        // leftover instances carrying these tags; the car on show goes after it.
        CarCount = 0;
        while (CarCount <= Cars.Count - 1)
	    {
            Destroy(GameObject.FindGameObjectWithTag("Player_Car"));
            Destroy(GameObject.FindGameObjectWithTag("Player"));
            CarCount++;
	    }
        // The tagged-object sweep above may miss the preview car, so it is destroyed here by its
        // own reference before the replacement is spawned.
        Destroy(playerObj);

    	playerObj = Instantiate(Cars[CarIndex], point.transform.position, point.transform.rotation);
    	
    	playerObj.GetComponent<ScoreDrift>().enabled = false;
        playerObj.GetComponent<RCC_CarControllerV3>().enabled = true;

        // Saving the index lets the choice survive a restart. showCarinfo then sets the buy or
        // continue buttons for the newly shown car.
        PlayerPrefs.SetInt("SetCar", CarIndex);
        showCarinfo();
    }

    /// <summary>
    /// Steps forward with wraparound. With 7 cars, index 6 becomes 0. The rest mirrors PrevCar.
    /// </summary>
    public void NextCar()
    {
    	CarIndex += 1;
        if (CarIndex > Cars.Count - 1)
        {
            CarIndex = 0;
        }

        CarCount = 0;
        while (CarCount <= Cars.Count - 1)
	    {
            Destroy(GameObject.FindGameObjectWithTag("Player_Car"));
            Destroy(GameObject.FindGameObjectWithTag("Player"));
            CarCount++;
	    }
        Destroy(playerObj);

    	playerObj = Instantiate(Cars[CarIndex], point.transform.position, point.transform.rotation);
    	
    	playerObj.GetComponent<ScoreDrift>().enabled = false;
        playerObj.GetComponent<RCC_CarControllerV3>().enabled = true;
		
        PlayerPrefs.SetInt("SetCar", CarIndex);
        showCarinfo();
    }
    
    public void more_rate_games_btn(int id)
	{
		switch (id)
		{
		    case 1:
		        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		        break;
		    case 2:
		        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.driftgame");
		        break;
		}
	}

    /// <summary>
    /// Id 1 is the owned-car layout (continue and customize shown). Id 2 is the locked layout
    /// (unlock button and cost shown). Any other id changes nothing.
    /// </summary>
    public void UnlockButtonsCars(int id)
	{
		switch (id)
		{
		    case 1:
		        next_mode_btn.SetActive(true);
				unlock_car_btn.SetActive(false);
				Cost.SetActive(false);
				customize_btn.SetActive(true);
		        break;
		    case 2:
		        next_mode_btn.SetActive(false);
				unlock_car_btn.SetActive(true);
				Cost.SetActive(true);
				customize_btn.SetActive(false);
		        break;
		}
	}
    
    /// <summary>
    /// Reads the "carN_buy" flag for the current car. A missing flag defaults to 0, which counts as
    /// not owned. The price label is only rewritten for a locked car. Indexes above 6 match no
    /// case, so the buttons and price keep their previous state.
    /// </summary>
    public void showCarinfo()
	{
		switch (CarIndex)
		{
		    case 0:
		        if (PlayerPrefs.GetInt("car0_buy", 0) == 1)
		        {
					UnlockButtonsCars(1);
		        }
		        else
		        {
		        	UnlockButtonsCars(2);
					price_car_text.text = cost_cars[0] + money_txt;
			    }
		        break;
		    case 1:
		        if (PlayerPrefs.GetInt("car1_buy", 0) == 1)
		        {
					UnlockButtonsCars(1);
		        }
		        else
		        {
		        	UnlockButtonsCars(2);
					price_car_text.text = cost_cars[1] + money_txt;
			    }
		        break;
		    case 2:
		        if (PlayerPrefs.GetInt("car2_buy", 0) == 1)
		        {
					UnlockButtonsCars(1);
		        }
		        else
		        {
		        	UnlockButtonsCars(2);
					price_car_text.text = cost_cars[2] + money_txt;
			    }
		        break;
		    case 3:
		        if (PlayerPrefs.GetInt("car3_buy", 0) == 1)
		        {
					UnlockButtonsCars(1);
		        }
		        else
		        {
		        	UnlockButtonsCars(2);
					price_car_text.text = cost_cars[3] + money_txt;
			    }
		        break;
		    case 4:
		        if (PlayerPrefs.GetInt("car4_buy", 0) == 1)
		        {
					UnlockButtonsCars(1);
		        }
		        else
		        {
		        	UnlockButtonsCars(2);
					price_car_text.text = cost_cars[4] + money_txt;
			    }
		        break;
		    case 5:
		        if (PlayerPrefs.GetInt("car5_buy", 0) == 1)
		        {
					UnlockButtonsCars(1);
		        }
		        else
		        {
		        	UnlockButtonsCars(2);
					price_car_text.text = cost_cars[5] + money_txt;
			    }
		        break;
		    case 6:
		        if (PlayerPrefs.GetInt("car6_buy", 0) == 1)
		        {
					UnlockButtonsCars(1);
		        }
		        else
		        {
		        	UnlockButtonsCars(2);
					price_car_text.text = cost_cars[6] + money_txt;
			    }
		        break;
		}
	}
	
	/// <summary>
	/// Returns from mode selection to car selection. showCarinfo runs last so that the owned or
	/// locked layout overrides the buttons hidden above.
	/// </summary>
	public void BackGarage_btn()
    {
        prev_car.SetActive(true);
		next_car.SetActive(true);
        track_panel.SetActive(false);
        panel_mode.SetActive(false);
        back_garage_btn.SetActive(false);
        next_track_btn.SetActive(false);
        next_mode_btn.SetActive(false);
        
        customize_btn.SetActive(true);
        
        play_btn.SetActive(false);
        
        showCarinfo();
    }
    
    /// <summary>
    /// Steps back from the track list to the mode list. It clears the time drift, slalom,
    /// checkpoint and training marks, so a mode must be picked again before the next-track button
    /// reappears.
    /// </summary>
    public void BackMode_btn()
    {
        play_btn.SetActive(false);
        back_garage_btn.SetActive(true);
        track_panel.SetActive(false);
        panel_mode.SetActive(true);
        next_track_btn.SetActive(false);
        next_mode_btn.SetActive(false);
        
        back_mode_btn.SetActive(false);
        
        Cost.SetActive(false);
        
    	time_drift_ok.SetActive(false);
    	slalom_ok.SetActive(false);
    	checkpoint_ok.SetActive(false);
    	training_ok.SetActive(false);
    }
    
    /// <summary>
    /// Leaves car selection for mode selection and hides the car arrows so the car cannot change
    /// past this point. It needs a CustomizeWindows component on this same GameObject, because
    /// GetComponent's result is used directly.
    /// </summary>
    public void NextMode_btn()
    {
        next_mode_btn.SetActive(false);
        back_mode_btn.SetActive(false);
        back_garage_btn.SetActive(true);
        prev_car.SetActive(false);
        next_car.SetActive(false);
        track_panel.SetActive(false);
        panel_mode.SetActive(true);
        
        customize_btn.SetActive(false);
        
        time_drift_ok.SetActive(false);
    	slalom_ok.SetActive(false);
    	checkpoint_ok.SetActive(false);
    	training_ok.SetActive(false);
    
        GetComponent<CustomizeWindows>().Back();
        customize_btn.SetActive(false);
    }
    
    /// <summary>
    /// Opens the track list. showTrackinfo sets play or unlock for whatever TrackIndex currently
    /// holds.
    /// </summary>
    public void NextTrack_btn()
    {
        prev_car.SetActive(false);
		next_car.SetActive(false);
        back_garage_btn.SetActive(false);
        back_mode_btn.SetActive(true);
        panel_mode.SetActive(false);
        track_panel.SetActive(true);
        next_track_btn.SetActive(false);
        
        customize_btn.SetActive(false);
        
        showTrackinfo();
    }
    
	/// <summary>
	/// Hides every menu panel before loading starts, so only the loading screen remains visible.
	/// </summary>
	public void PlayGame()
	{
		track_panel.SetActive(false);
		panel_mode.SetActive(false);
		top_panel.SetActive(false);
		bottom_panel.SetActive(false);
		// The offset of 1 skips build index 0, this menu scene.
		StartCoroutine(LoadAsync(TrackIndex + 1));
	}

	/// <summary>
	/// LoadSceneAsync's progress stays at 0.9 until the scene activates, so dividing by 0.9
	/// stretches it to 0..1. For example, 0.45 becomes 0.5 and displays as "50%". The loop ends
	/// once the new scene has replaced this one.
	/// </summary>
	IEnumerator LoadAsync(int SceneIndex)
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync(SceneIndex);
		panel_background.SetActive(true);
		loading.SetActive(true);
		slider.enabled = true;
		slider_obj.SetActive(true);

		while (!operation.isDone)
		{
			float progress = Mathf.Clamp01(operation.progress / .9f);
			slider.value = progress;
			progressText.text = (progress * 100f) + "%";
			yield return null;
		}
	}   

    /// <summary>
    /// Modes 1, 2, 4 and 6 store their number in "TrackMode". Mode 5 sets "GameCareer" to 1 instead
    /// and leaves "TrackMode" as it was. Any other value matches no case, so no mark changes.
    /// </summary>
    public void SelectMode(int mode)
	{
		switch (mode)
		{
	        case 1:
	            PlayerPrefs.SetInt("TrackMode", 1);
				time_drift_ok.SetActive(true);
				slalom_ok.SetActive(false);
				checkpoint_ok.SetActive(false);
				training_ok.SetActive(false);
				game_story_ok.SetActive(false);
	            break;
	        case 2:
	            PlayerPrefs.SetInt("TrackMode", 2);
				time_drift_ok.SetActive(false);
				slalom_ok.SetActive(true);
				checkpoint_ok.SetActive(false);
				training_ok.SetActive(false);
				game_story_ok.SetActive(false);
	            break;
	        case 4:
	            PlayerPrefs.SetInt("TrackMode", 4);
				time_drift_ok.SetActive(false);
				slalom_ok.SetActive(false);
				checkpoint_ok.SetActive(true);
				training_ok.SetActive(false);
				game_story_ok.SetActive(false);
	            break;
	        case 5:
	            PlayerPrefs.SetInt("GameCareer", 1);
				time_drift_ok.SetActive(false);
				slalom_ok.SetActive(false);
				checkpoint_ok.SetActive(false);
				training_ok.SetActive(false);
				game_story_ok.SetActive(true);
	            break;
	        case 6:
	            PlayerPrefs.SetInt("TrackMode", 6);
				time_drift_ok.SetActive(false);
				slalom_ok.SetActive(false);
				checkpoint_ok.SetActive(false);
				training_ok.SetActive(true);
				game_story_ok.SetActive(false);
	            break;
		}
		
		// Mode 5 continues through the map button, and every other value through the track list.
		// This includes values that matched no case above.
		if (mode == 5)
		{
			open_map_btn.SetActive(true);
			next_track_btn.SetActive(false);
		}
		else
		{
			open_map_btn.SetActive(false);
			next_track_btn.SetActive(true);
		}
	}
	
    /// <summary>
    /// Wraps like PrevCar. Hiding every track object first ensures only one preview is active.
    /// </summary>
    public void PrevTrack()
    {           
		TrackIndex -= 1;
        if (TrackIndex < 0)
        {
            TrackIndex = Trackobj.Length - 1;
        }

        TrackCount = 0;
        while (TrackCount <= Trackobj.Length - 1)
	    {
            Trackobj[TrackCount].SetActive(false);
            TrackCount++;
	    }
		
		Trackobj[TrackIndex].SetActive(true);
		showTrackinfo();
		// Stored with a +1 offset, the same value PlayGame uses as the build index. TrackIndex 2
		// is stored as 3.
		PlayerPrefs.SetInt("TrackIndex", TrackIndex + 1);
    }

    public void NextTrack()
    {
		TrackIndex += 1;
        if (TrackIndex > Trackobj.Length - 1)
        {
            TrackIndex = 0;
        }
        
        TrackCount = 0;
        while (TrackCount <= Trackobj.Length - 1)
	    {
            Trackobj[TrackCount].SetActive(false);
            TrackCount++;
	    }
	    
		Trackobj[TrackIndex].SetActive(true);
      	showTrackinfo();
      	// Same +1 offset as PrevTrack: the last of 8 tracks (index 7) is stored as 8.
      	PlayerPrefs.SetInt("TrackIndex", TrackIndex + 1);
    }

    /// <summary>
    /// Id 1 is the owned-track layout (play shown). Id 2 is the locked layout (unlock and cost
    /// shown). Any other id changes nothing.
    /// </summary>
    public void UnlockButtonsTrack(int id)
	{
		switch (id)
		{
		    case 1:
		        play_btn.SetActive(true);
				unlock_track_btn.SetActive(false);
				Cost.SetActive(false);
		        break;
		    case 2:
		        play_btn.SetActive(false);
				unlock_track_btn.SetActive(true);
				Cost.SetActive(true);
		        break;
		}
	}
    
    /// <summary>
    /// Same scheme as showCarinfo, using "trackN_buy" flags and cost_tracks. It covers indexes 0 to
    /// 7, so cost_tracks needs entries for every track index in that range.
    /// </summary>
    public void showTrackinfo()
	{
		switch (TrackIndex)
		{
		    case 0:
		        if (PlayerPrefs.GetInt("track0_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
		        	UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[0] + money_txt;
		        }
		        break;
		    case 1:
		        if (PlayerPrefs.GetInt("track1_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
					UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[1] + money_txt;
		        }
		        break;
		    case 2:
		        if (PlayerPrefs.GetInt("track2_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
					UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[2] + money_txt;
		        }
		        break;
		    case 3:
		        if (PlayerPrefs.GetInt("track3_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
					UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[3] + money_txt;
		        }
		        break;
		    case 4:
		        if (PlayerPrefs.GetInt("track4_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
					UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[4] + money_txt;
		        }
		        break;
		    case 5:
		        if (PlayerPrefs.GetInt("track5_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
					UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[5] + money_txt;
		        }
		        break;
		    case 6:
		        if (PlayerPrefs.GetInt("track6_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
					UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[6] + money_txt;
		        }
		        break;
		    case 7:
		        if (PlayerPrefs.GetInt("track7_buy", 0) == 1)
		        {
					UnlockButtonsTrack(1);
		        }
		        else
		        {
					UnlockButtonsTrack(2);
					price_track_text.text = cost_tracks[7] + money_txt;
		        }
		        break;
		}
	}
	
	/// <summary>
	/// Copies the price text already on display, so showCarinfo must have run for the current car.
	/// Hiding the arrows keeps the car from changing while the buy panel is open.
	/// </summary>
	public void ShowBuyPanel_car()
    {
    	buy_car_panel.SetActive(true);
    	unlock_car_btn.SetActive(false);
    	car_price.text = price_car_text.text;
		prev_car.SetActive(false);
		next_car.SetActive(false);
    }
    
    /// <summary>
    /// Restores the locked-car layout that ShowBuyPanel_car replaced.
    /// </summary>
    public void Close_buy_cars()
    {
    	buy_car_panel.SetActive(false);
    	unlock_car_btn.SetActive(true);
		prev_car.SetActive(true);
		next_car.SetActive(true);
    }

    /// <summary>
    /// Id 1 finishes a car purchase, id 2 reports too little money and leaves the buy panel open,
    /// and id 3 finishes a track purchase.
    /// </summary>
    public void UnlockButtonsBuy(int id)
	{
		switch (id)
		{
		    case 1:
		        next_mode_btn.SetActive(true);
				unlock_car_btn.SetActive(false);
				buy_car_panel.SetActive(false);
				prev_car.SetActive(true);
				next_car.SetActive(true);
				Cost.SetActive(false);
				customize_btn.SetActive(true);
		        break;
		    case 2:
		        panel_not_money.SetActive(true);
		        break;
		    case 3:
		        unlock_track_btn.SetActive(false);
				play_btn.SetActive(true);
				buy_track_panel.SetActive(false);
				prev_track.SetActive(true);
				next_track.SetActive(true);
				Cost.SetActive(false);
				customize_btn.SetActive(false);
		        break;
		}
	}
    
    /// <summary>
    /// Compares the stored balance with the price, then subtracts and marks the car owned. For
    /// example, a balance of 6000 and a cost of 4500 leave 1500 with "car{N}_buy" set to 1. With a
    /// balance of 3000, nothing is stored and the not-enough-money panel opens.
    /// </summary>
    public void BuyCar()
    {
    	switch (CarIndex)
		{
		    case 0:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_cars[0])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_cars[0]));
		            PlayerPrefs.SetInt("car0_buy", 1);
		            UnlockButtonsBuy(1);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 1:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_cars[1])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_cars[1]));
		            PlayerPrefs.SetInt("car1_buy", 1);
		            UnlockButtonsBuy(1);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 2:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_cars[2])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_cars[2]));
		            PlayerPrefs.SetInt("car2_buy", 1);
		            UnlockButtonsBuy(1);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 3:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_cars[3])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_cars[3]));
		            PlayerPrefs.SetInt("car3_buy", 1);
		            UnlockButtonsBuy(1);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 4:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_cars[4])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_cars[4]));
		            PlayerPrefs.SetInt("car4_buy", 1);
		            UnlockButtonsBuy(1);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 5:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_cars[5])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_cars[5]));
		            PlayerPrefs.SetInt("car5_buy", 1);
		            UnlockButtonsBuy(1);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 6:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_cars[6])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_cars[6]));
		            PlayerPrefs.SetInt("car6_buy", 1);
		            UnlockButtonsBuy(1);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		}
    }
    
    /// <summary>
    /// Track counterpart of ShowBuyPanel_car. The price comes from showTrackinfo's label, and the
    /// track arrows are hidden while buying.
    /// </summary>
    public void ShowBuyPanel_track()
    {
    	buy_track_panel.SetActive(true);
    	unlock_track_btn.SetActive(false);
    	track_price.text = price_track_text.text;
		prev_track.SetActive(false);
		next_track.SetActive(false);    
    }
    
    /// <summary>
    /// Unlike Close_buy_cars, this also shows Cost again.
    /// </summary>
    public void Close_buy_tracks()
    {
    	buy_track_panel.SetActive(false);
    	unlock_track_btn.SetActive(true);
		prev_track.SetActive(true);
		next_track.SetActive(true);
		Cost.SetActive(true);    
    }
    
    /// <summary>
    /// Same check-subtract-flag sequence as BuyCar, applied to "TotalMoney" with cost_tracks and
    /// "trackN_buy", and finished through UnlockButtonsBuy(3).
    /// </summary>
    public void Buy_Track()
    {
    	switch (TrackIndex)
		{
		    case 0:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[0])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[0]));
		            PlayerPrefs.SetInt("track0_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 1:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[1])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[1]));
		            PlayerPrefs.SetInt("track1_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 2:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[2])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[2]));
		            PlayerPrefs.SetInt("track2_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 3:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[3])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[3]));
		            PlayerPrefs.SetInt("track3_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 4:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[4])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[4]));
		            PlayerPrefs.SetInt("track4_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 5:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[5])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[5]));
		            PlayerPrefs.SetInt("track5_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 6:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[6])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[6]));
		            PlayerPrefs.SetInt("track6_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		    case 7:
		        if (PlayerPrefs.GetInt("TotalMoney", 0) >= cost_tracks[7])
		        {
		            PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) - cost_tracks[7]));
		            PlayerPrefs.SetInt("track7_buy", 1);
		            UnlockButtonsBuy(3);
		        }
		        else 
		        {
		            UnlockButtonsBuy(2);
		        }
		        break;
		}
    }
}
