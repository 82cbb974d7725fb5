using UnityEngine;

public class SkyboxChanger : MonoBehaviour
{

    public Material mySkybox;
    public Color ambientColor;

    /// <summary>
    /// Applies the skybox and ambient colour every time this object is enabled, not just once, so
    /// toggling it switches the sky.
    /// </summary>
    void OnEnable()
    {
        RenderSettings.skybox = mySkybox;
        RenderSettings.ambientSkyColor = ambientColor;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
