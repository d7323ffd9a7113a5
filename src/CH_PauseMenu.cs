using UnityEngine;

/// <summary>
/// Drawn while the game is paused; CH_GameManager enables and disables it.
/// </summary>
public class CH_PauseMenu : A_UiBase {

	public GUIStyle gsButton;

	CH_GameManager gm;
	A_Dizgi dzgResume, dzgOptions;

	void Start ()
	{
		dzgResume.Set("Resume", "Devam et");
		dzgOptions.Set("Options", "Ayarlar");
		gm = Object.FindObjectOfType<CH_GameManager>();
	}

	void OnGUI()
	{
		Rect rButton = ScaledRect(200, 300, 700, 170);
		gsButton.fontSize = FontSize(120);
		if (GUI.Button(rButton, dzgResume.s, gsButton))
		{
			gm.UnpauseGame();
		}
		rButton.y += Y(220);
		if (GUI.Button(rButton, dzgOptions.s, gsButton))
		{
			gm.optionsMenu.enabled = true;
		}
	}
}
