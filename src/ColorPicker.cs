using UnityEngine;

public class ColorPicker : MonoBehaviour {

    public Color[] Colors;

    public void SetColor(int id)
    {
        // Saved under the key of the car on show, which that car's ColorLoader reads through its CarID.
        PlayerPrefs.SetInt("CarColor" + MenuScript.CarIndex.ToString(), id);
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<ColorLoader>().mat.color = Colors[id];
    }
}
