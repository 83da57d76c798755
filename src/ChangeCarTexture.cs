/*
 * Garage button handlers that repaint the car preview and remember the choice. Each handler sets
 * the body texture by a fixed index and tints every wing renderer. It then saves the color name
 * that ApplyCarTexture reads in later scenes.
 */
using UnityEngine;

public class ChangeCarTexture : MonoBehaviour {
	private Renderer renderer;
    public Renderer[] wings;
    public Texture[] carTextures;
	// Use this for initialization
	void Start () {
		// The renderer is cached here, so the button handlers assume Start has already run.
		renderer=GetComponent<Renderer>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//红车Button
	public void RedCar(){
		renderer.material.mainTexture=carTextures[0];
        for (int i = 0; i < wings.Length; i++)
        {
            wings[i].material.color = Color.red;
        }
        SaveCar("red");
	}

	//蓝车Button
	public void BlueCar(){
		renderer.material.mainTexture=carTextures[1];
        for (int i = 0; i < wings.Length; i++)
        {
            // Only the blue choice swaps the wing shader to Specular by name before tinting.
            wings[i].material.shader=Shader.Find("Specular");
            wings[i].material.color =  new Color32(0,148,255,255);
        }
        SaveCar("blue");
	}
	//黄车Button
	public void YellowCar(){
		renderer.material.mainTexture=carTextures[2];
        for (int i = 0; i < wings.Length; i++)
        {
            wings[i].material.color = Color.yellow;
        }
        SaveCar("yellow");
	}
	//绿车Button
	public void GreenCar(){
		renderer.material.mainTexture=carTextures[3];
        for (int i = 0; i < wings.Length; i++)
        {
            wings[i].material.color = Color.green;
        }
        SaveCar("green");
	}

    private  void SaveCar(string color)
    {
        PlayerPrefs.SetString("carColor", color);
        PlayerPrefs.Save();
    }
}
