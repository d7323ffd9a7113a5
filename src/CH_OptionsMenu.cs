using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// One on/off toggle per kind of image effect in the scene, each saved under its own key; an
/// unset key means on.
/// </summary>
public class CH_OptionsMenu : A_UiBase {

	// PlayerPrefs keys
	public string sNoise = "Noise";
	public string sBloom = "Bloom";
	public string sContrast = "Contrast";
	public string sObscurance = "AmbientObscurance";
	public string sOcclusion = "AmbientOcclusion";

	public GUIStyle gsButton;

	A_Dizgi dzgOn, dzgOff;
	A_Dizgi[] dzgEffects;
	string[] sEffects;
	Behaviour[][] effects;

	// Public, so that the game manager can apply the settings before it disables the menu
	public void Start ()
	{
		InitDizgis();
		sEffects = new string[] { sNoise, sBloom, sContrast, sObscurance, sOcclusion };
		effects = new Behaviour[][] {
			FindObjectsOfType<NoiseAndScratches>(),
			FindObjectsOfType<BloomOptimized>(),
			FindObjectsOfType<ContrastStretch>(),
			FindObjectsOfType<ScreenSpaceAmbientObscurance>(),
			FindObjectsOfType<ScreenSpaceAmbientOcclusion>() };
		for (int i = 0; i < effects.Length; i++)
		{
			Apply(i);
		}
	}

	void InitDizgis()
	{
		dzgOn.Set("ON", "AÇIK");
		dzgOff.Set("OFF", "KAPALI");
		dzgEffects = new A_Dizgi[5];
		dzgEffects[0].Set("Noise", "Parazit");
		dzgEffects[1].Set("Bloom", "Parlama");
		dzgEffects[2].Set("Contrast", "Kontrast");
		dzgEffects[3].Set("Ambient obscurance", "Ortam karartması");
		dzgEffects[4].Set("Ambient occlusion", "Ortam gölgelemesi");
	}

	bool IsOn(int i)
	{
		return PlayerPrefs.GetInt(sEffects[i], 1) == 1;
	}

	void Apply(int i)
	{
		foreach (Behaviour effect in effects[i])
		{
			effect.enabled = IsOn(i);
		}
	}

	void OnGUI()
	{
		Rect rButton = ScaledRect(1100, 100, 760, 130);
		gsButton.fontSize = FontSize(70);
		for (int i = 0; i < effects.Length; i++)
		{
			// Only the kinds that this scene holds
			if (effects[i].Length == 0)
			{
				continue;
			}
			if (GUI.Button(rButton, dzgEffects[i].s + ": " + (IsOn(i) ? dzgOn.s : dzgOff.s), gsButton))
			{
				PlayerPrefs.SetInt(sEffects[i], IsOn(i) ? 0 : 1);
				Apply(i);
			}
			rButton.y += Y(140);
		}
	}
}
