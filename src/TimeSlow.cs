/*
 * Toggles slow motion with two buttons, only one shown at a time. SlowButton sets Time.timeScale
 * to 0.25 and TimeButton restores 1, and each does nothing unless the button it hides is active.
 */
using UnityEngine;

public class TimeSlow : MonoBehaviour
{

    public GameObject Time_btn;
    public GameObject Slow_btn;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void TimeButton()
    {
        if (Slow_btn.activeSelf)
        {
            Time.timeScale = 1f;
            Slow_btn.SetActive(false);
            Time_btn.SetActive(true);
        }
       
    }
    public void SlowButton()
    {
        if (Time_btn.activeSelf)
        {
            Time.timeScale = 0.25f;
            Slow_btn.SetActive(true);
            Time_btn.SetActive(false);
        }
      

    }
}
