/*
 * Back hides the object held in customize_panel.
 */
using UnityEngine;

public class CustomizeWindows : MonoBehaviour
{
    public GameObject customize_panel;

    public void Back()
    {
        customize_panel.SetActive(false);
    }
}
