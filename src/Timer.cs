using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{

    [Header("Timer")]
    public Text _text;
    public float minutes;
    public float seconds = 59;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // On reaching 0, seconds wrap to 59 and a minute is taken. At 0:00 the timer stays at
        // zero.
        if (seconds <= 0)
        {
            seconds = 59;
            if (minutes >= 1)
            {
                minutes--;
            }
            else
            {
                minutes = 0;
                seconds = 0;
                _text.text = minutes.ToString("f0") + ":0" + seconds.ToString("f0");
            }
        }
        else
        {
            seconds -= Time.deltaTime;
            // Seconds are zero-padded, e.g. 2 minutes 7.6 seconds shows "2:07".
            _text.text = minutes + ":" + Mathf.FloorToInt(seconds).ToString("00");
        }

    }
}
