/*
 * Restores the car look chosen in the garage when the scene starts. It reads the saved color name
 * that ChangeCarTexture writes, then applies the matching body texture and wing tint.
 */
using UnityEngine;

public class ApplyCarTexture : MonoBehaviour
{
    public Texture [] carTextures;
    public Renderer[] wings;
    public Renderer playerRenderer;
    void Start()
    {
        // If the pref is unset it falls back to blue, and a name outside the four cases changes
        // nothing.
        string car = PlayerPrefs.GetString("carColor","blue");

        if (car == "red")
        {
            // The texture order is fixed: 0 red, 1 blue, 2 yellow, 3 green, the same as in
            // ChangeCarTexture.
            playerRenderer.material.mainTexture = carTextures[0];
            for (int i = 0; i < wings.Length; i++)
            {
                wings[i].material.color = Color.red;
            }
        }
        else if (car == "blue")
        {
            playerRenderer.material.mainTexture = carTextures[1];
            for (int i = 0; i < wings.Length; i++)
            {
                wings[i].material.color = new Color32(0,148,255,255);
            }
        }
        else if (car == "yellow")
        {
            playerRenderer.material.mainTexture = carTextures[2];
            for (int i = 0; i < wings.Length; i++)
            {
                wings[i].material.color = Color.yellow;
            }
        }
        else if (car == "green")
        {
            playerRenderer.material.mainTexture = carTextures[3];
            for (int i = 0; i < wings.Length; i++)
            {
                wings[i].material.color = Color.green;
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
