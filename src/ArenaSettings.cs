/*
 * Per-arena fog, ambient, light and lightmap values that Apply writes into the global render and
 * lightmap settings when ArenaManager loads the arena.
 */
using UnityEngine;

public class ArenaSettings : MonoBehaviour
{
	public Texture2D[] textures;
	public LightmapsMode mode;
	
	public Color ambientLight = Color.white;
	public Color fogColor = Color.gray;
	public float fogDensity = 0.3f;
	public float fogStartDistance = 10.0f;
	public float fogEndDistance = 60.0f;
	
	public float lightIntensity = 0.5f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Apply()
	{	
		RenderSettings.ambientLight = ambientLight;
		RenderSettings.fogColor = fogColor;
		RenderSettings.fogDensity = fogDensity;
		RenderSettings.fogStartDistance = fogStartDistance; 
		RenderSettings.fogEndDistance = fogEndDistance;

		// The scene must contain an object named "Directional light" that has a Light component.
		GameObject.Find ("Directional light").GetComponent<Light>().intensity = lightIntensity;

		LightmapSettings.lightmapsMode = mode;

		// Non-directional mode uses one texture per lightmap and replaces the whole lightmap list.
		if (mode == LightmapsMode.NonDirectional)
		{
			int length = textures.Length;
			LightmapData[] lightmaps = new LightmapData[length];
			
			for (int count = 0; count < length; count++)
			{
				LightmapData lm = new LightmapData();
				lm.lightmapColor = textures[count];
				lightmaps[count] = lm;
			}
			
			LightmapSettings.lightmaps = lightmaps;
		}
		else if (mode == LightmapsMode.CombinedDirectional)
		{
			// Textures are read in pairs, direction then color. With 6 textures, pairs (0,1),
			// (2,3) and (4,5) fill lightmaps 0 to 2. The existing lightmap array is overwritten in
			// place, so it must already hold that many entries.
			int length = textures.Length/2;
			LightmapData[] lightmaps = LightmapSettings.lightmaps;
			
			for (int count = 0; count < length; count++)
			{
				LightmapData lm = new LightmapData();
				lm.lightmapDir = textures[count * 2];
				lm.lightmapColor = textures[count * 2 + 1];
				lightmaps[count] = lm;
			}
			
			LightmapSettings.lightmaps = lightmaps;
			
			LightmapSettings.bakedColorSpace = ColorSpace.Linear;
		}
	}
}
