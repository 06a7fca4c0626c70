using UnityEngine;

public class ColorPicker : MonoBehaviour {

    public Color[] Colors;

    public void SetColor(int id)
    {
        // Uses the same key as ColorLoader, so its CarID must match the saved "CarID".
        PlayerPrefs.SetInt("CarColor" + PlayerPrefs.GetInt("CarID").ToString(), id);
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<ColorLoader>().mat.color = Colors[id];
    }
}
