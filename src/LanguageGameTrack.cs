/*
 * Localizes the race screen's labels when the object loads. Awake reads the stored language index,
 * gives every active Text in the scene the matching font, and then fills the HUD, pause menu,
 * finish panel and options panel labels from their string arrays. A language saved later is not
 * applied until the object loads again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageGameTrack : MonoBehaviour
{
	public int language;
	[Header("Strings values")]
	public string[] drift_combo_str;
	public string[] kmh_str;
	public string[] total_points_str;
	public string[] time_str;
	[Header("Texts values")]
	public Text drift_combo_txt;
	public Text kmh_txt;
	public Text total_points_txt;
	public Text time_txt;
	[Header("Strings menu values")]
	public string[] resume_str;
	public string[] restart_str;
	public string[] options_str;
	public string[] menu_str;
	[Header("Texts menu values")]
	public Text resume_txt;
	public Text restart_txt;
	public Text options_txt;
	public Text menu_txt;
	[Header("Strings Panel Rewards finish")]
	public string[] finish_title_str;
	public string[] restart_btn_str;
	public string[] accept_btn_str;
	public string[] menu_btn_str;
	[Header("Texts Panel Rewards finish")]
	public Text finish_title_txt;
	public Text[] restart_btn_txt;
	public Text accept_btn_txt;
	public Text menu_btn_txt;
	[Header("Strings Options panel")]
	public string[] back_str;
	public string[] control_str;
	[Header("Text Options panel")]
	public Text back_txt;
	public Text control_txt;
	public Font[] font_text;

	
	void Awake()
	{
		language = PlayerPrefs.GetInt("language");
		UpdateFont();
		UpdateTexts();
	}

	
	/// <summary>
	/// Start repeats the Awake work, so any Text that became active in between also receives the
	/// font.
	/// </summary>
	void Start()
	{
		language = PlayerPrefs.GetInt("language");
		UpdateFont();
		UpdateTexts();
	}


	void Update()
	{
		
	}

	/// <summary>
	/// Each array is read at the index held in language, so every string array needs an entry
	/// there.
	/// </summary>
	void UpdateTexts()
	{
		kmh_txt.text = kmh_str[language];
		time_txt.text = time_str[language];
		resume_txt.text = resume_str[language];
		restart_txt.text = restart_str[language];
		options_txt.text = options_str[language];
		menu_txt.text = menu_str[language];
		finish_title_txt.text = finish_title_str[language];
		// Only the first two restart labels are filled, so restart_btn_txt needs at least two
		// elements.
		for(int i = 0; i < 2; i++)
		{
			restart_btn_txt[i].text = restart_btn_str[language];
		}
		accept_btn_txt.text = accept_btn_str[language];
		menu_btn_txt.text = menu_btn_str[language];
		back_txt.text = back_str[language];
		control_txt.text = control_str[language];

	}

	void UpdateFont()
	{
		// FindObjectsOfType returns only active Text components, so texts on inactive panels keep
		// their current font.
		Text[] texts = FindObjectsOfType(typeof(Text)) as Text[];
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i].font = font_text[language];
		}
	}
}
