/*
 * Localizes the main menu's labels and keeps them in step with the chosen language every frame.
 * Start gives the language key a default of 1 when it is missing and loads it. After that, Update
 * rewrites all the menu, car attribute, settings, graphics and purchase labels, then reassigns the
 * font on every active Text in the scene. SelectLanguage saves a new choice and applies it at
 * once. The next Update repeats the same work using the field, not the stored key.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageScript : MonoBehaviour
{
    /// <summary>
    /// Serves as the index into every string array and into font_text; within this class only Start
    /// and SelectLanguage assign it.
    /// </summary>
    public int language;
    [Header("string values")]
    public string[] free_money_str;
    public string[] more_games_str;
    public string[] rate_game_str;
    public string[] buy_str;
    public string[] back_str;
    public string[] next_str;
    [Header("Car atribute")]
    public string[] weight_str;
    public string[] speed_str;
    public string[] power_str;
    public string[] enginerpm_str;
    public string[] enginetorque_str;
    public string[] brake_str;
    [Header("Price")]
    public string[] cost_str;
    [Header("Buy panel")]
    public string[] yes_str;
    public string[] no_str;
    [Header("Settings")]
    public string[] set_title;
    public Text setting_title;
    public string[] general_str;
    public string[] graphics_str;
    public string[] language_str;
    public Text[] general_txt;
    public Text[] graphics_txt;
    public Text[] language_txt;
    public string[] enable_sound_str;
    public Text enable_sound_txt;
    [Header("Settings Graphics")]
    public string[] very_low_str;
    public string[] low_str;
    public string[] medium_str;
    public string[] high_str;
    public string[] ultra_str;
    public Text very_low_txt;
    public Text low_txt;
    public Text medium_txt;
    public Text high_txt;
    public Text ultra_txt;
    public string[] cuztomize_str;
    [Header("Title buy")]
    public string[] title_buy_car_str;
    public string[] title_buy_track_str;
    [Header("upgrade car")]
    public string[] color_str;
    public string[] color_rims_str;
    public string[] upgrade_str;
    public string[] start_str;
    [Header("Select mode")]
    public string[] select_mode_str;
    public Text select_mode_txt;
    [Header("texts")]
    public Text free_money_txt;
    public Text more_games_txt;
    public Text rate_game_txt;
    public Text unlock_car_txt;
    public Text unlock_track_txt;
    public Text weight_txt;
    public Text[] speed_txt;
    public Text power_txt;
    public Text[] enginerpm_txt;
    public Text[] enginetorque_txt;
    public Text[] brake_txt;
    public Text cost_txt;
    public Text[] back_txt;
    public Text[] next_txt;
    public Text[] yes_txt;
    public Text[] no_txt;
    public Text customize_txt;
    public Text title_buy_car_txt;
    public Text title_buy_track_txt;
    public Text[] upgrade_txt;
    public Text color_txt;
    public Text color_rims_txt;
    public Text start_txt;
    /// <summary>
    /// font_text needs an entry for each language index that can be stored, just like the string
    /// arrays.
    /// </summary>
    public Font[] font_text;

    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("language"))
        {
            // Only a missing key receives 1; an existing choice, including 0, is kept.
            PlayerPrefs.SetInt("language", 1); 
        }
        language = PlayerPrefs.GetInt("language");
    }

    // Update is called once per frame
    void Update()
    {
        // Running both every frame makes labels and fonts follow language within one frame of a
        // change, at the cost of one scene-wide FindObjectsOfType call per frame.
        UpdateTexts();
        UpdateFont();
    }

    void UpdateFont()
    {
        // Only active Text components are found, so a panel's texts get the font on the first
        // Update after the panel is shown.
        Text[] texts = FindObjectsOfType(typeof(Text)) as Text[];
 
         for(int i = 0; i < texts.Length; i++)
         {
             texts[i].font = font_text[language];
         }
    }

   /// <summary>
   /// Each label takes the entry at index language from its string array; both unlock buttons share
   /// buy_str.
   /// </summary>
   void UpdateTexts() 
   {
       free_money_txt.text = free_money_str[language];
       more_games_txt.text = more_games_str[language];
       rate_game_txt.text = rate_game_str[language];
       unlock_car_txt.text = buy_str[language];
       unlock_track_txt.text = buy_str[language];
       weight_txt.text = weight_str[language];
       power_txt.text = power_str[language];
       cost_txt.text = cost_str[language];
       setting_title.text = set_title[language];
       customize_txt.text = cuztomize_str[language];
       start_txt.text = start_str[language];
       title_buy_car_txt.text = title_buy_car_str[language];
       title_buy_track_txt.text = title_buy_track_str[language];
       color_txt.text = color_str[language];
       color_rims_txt.text = color_rims_str[language];
       enable_sound_txt.text = enable_sound_str[language];
       very_low_txt.text = very_low_str[language];
       low_txt.text = low_str[language];
       medium_txt.text = medium_str[language];
       high_txt.text = high_str[language];
       ultra_txt.text = ultra_str[language];
       select_mode_txt.text = select_mode_str[language];
       
       // The loop bounds set the minimum array sizes: back_txt needs three elements, upgrade_txt
       // five (indices 0 through 4), and every array in the last loop needs two.
       for(int i = 0; i < 3; i++)
       {
           back_txt[i].text = back_str[language];
       }
       for(int i = 0; i <= 4; i++)
       {
           upgrade_txt[i].text = upgrade_str[language];
       }
       for(int i = 0; i <= 1; i++)
       {
        speed_txt[i].text = speed_str[language];
        brake_txt[i].text = brake_str[language];
        enginerpm_txt[i].text = enginerpm_str[language];
        enginetorque_txt[i].text = enginetorque_str[language];
        next_txt[i].text = next_str[language];
        yes_txt[i].text = yes_str[language];
        no_txt[i].text = no_str[language];
        general_txt[i].text = general_str[language];
        graphics_txt[i].text = graphics_str[language];
        language_txt[i].text = language_str[language];
       }
   }

    public void SelectLanguage(int id)
    {
        // Only ids 0 and 1 are handled; any other id changes neither the field nor the stored key.
        // Calling the update methods here refreshes labels before the next frame.
        switch (id)
        {
            case 0:
                language = 0;
                PlayerPrefs.SetInt("language", 0);
                UpdateTexts();
                UpdateFont();
                break;
            case 1:
                language = 1;
                PlayerPrefs.SetInt("language", 1);
                UpdateTexts();
                UpdateFont();
                break;
            


        }
    }
}
