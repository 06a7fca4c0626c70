/*
 * Keeps the on-screen balance in step with the "TotalMoney" preference. The preference is seeded
 * with 6000 when missing and reread each frame in Update, so purchases that change the preference
 * elsewhere appear without calling this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour
{
    [Header("Money")]
    public int totalmoney;
    public Text money_text;			
	
	[Header("Gold")]	
    public int total_gold;
    public Text gold_text;
    
    /// <summary>
    /// These fields are not read.
    /// </summary>
    private int vol = 10000;
    private int gold_add = 50;

    void Start()
    {
        if (PlayerPrefs.HasKey("TotalMoney"))
        {
        	
        }
        else
        {
        	PlayerPrefs.SetInt("TotalMoney", 6000);
        }
    }
    void Update()
    {
		UpdateMoney();
    }
   
    /// <summary>
    /// A negative amount subtracts, and no lower bound is applied to the stored result.
    /// </summary>
    public void AddMoney(int coins)
    {
    	PlayerPrefs.SetInt("TotalMoney", (PlayerPrefs.GetInt("TotalMoney", 0) + coins));
    	UpdateMoney();
    }
   
    private void UpdateMoney()
    {      
    	totalmoney = PlayerPrefs.GetInt("TotalMoney", 0);
    	money_text.text = "" + totalmoney + " $";
 
        if (PlayerPrefs.GetInt("TotalMoney", 0) <= 0){
        	totalmoney = 0;
        }
    }

    public void ClearMoney()
    {
		// Puts the balance back to the starting 6000; cars, tracks and settings are kept.
		PlayerPrefs.SetInt("TotalMoney", 6000);
        UpdateMoney();
    }
}
