/*
 * Runs first-launch setup and keeps two title labels in the stored language. Start gives the
 * language key a default of 0 and, only when start_game has never been saved, shows the language
 * picker and sets the quality level. SelectLanguage saves the choice, and Update reads it back
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InGame : MonoBehaviour
{
	public GameObject title_panel;
	public GameObject select_language;
	public Text title_lang;
	public Text title_btn;
	public int language;
	public string[] title_lang_str;
	public string[] title_btn_str;

	void Awake()
	{
        
	}

    void Start()
	{

		if (!PlayerPrefs.HasKey("language"))
		{
			PlayerPrefs.SetInt("language", 0);
		}


		if (!PlayerPrefs.HasKey("start_game"))
		{
			select_language.SetActive(true);
			PlayerPrefs.SetInt("start_game", 1);
            QualitySettings.SetQualityLevel(4, true); 
            PlayerPrefs.SetInt("QualitySettings", 4);
		}
	}

    // Update is called once per frame
    void Update()
    {
        language = PlayerPrefs.GetInt("language");
        // The stored language is used directly as an array index, so both title string arrays need
        // an entry for every value that can be saved.
        title_lang.text = title_lang_str[language];
        title_btn.text = title_btn_str[language];
    }

    IEnumerator Title()
    {
		title_panel.SetActive(true);
		yield return new WaitForSeconds(3f);
		title_panel.SetActive(false);
	}

	public void SelectLanguage(int id)
	{
		// Ids other than 0, 1 and 2 leave both the field and the stored key unchanged.
		switch(id)
		{
			case 0:
				language = 0;
				PlayerPrefs.SetInt("language", 0);
				break;
			case 1:
				language = 1;
				PlayerPrefs.SetInt("language", 1);
				break;
			case 2:
				language = 2;
				PlayerPrefs.SetInt("language", 2);
				break;


		}
	}

	public void SelectPanel()
	{
		select_language.SetActive(false);
	}


}
