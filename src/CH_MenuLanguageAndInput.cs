/*
 * Runs a two-page start menu. Choosing a flag sets the language and moves to the input page.
 * There, choosing touch or keyboard stores the mobile-controls preference as 1 or 0 and loads the
 * Menu scene. Escape on the input page returns to the language page, while Escape or the back
 * button on the language page quits. Start frees and hides the cursor and enables the noise effect
 * from the Noise preference.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;

public class CH_MenuLanguageAndInput : A_UiBase {

	enum Page { LANGUAGE, INPUT };
	Page page = Page.LANGUAGE;

	public NoiseAndScratches noise;
	public Texture2D texCursor;
	public GUIStyle gsBackButton, gsButton, gsEmptyButton, gsFlagTurkish, gsFlagEnglish;

	A_Dizgi dzgKeyboardAndMouse, dzgTouchScreen;

	void Start()
    {
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = false;
		InitDizgis();
		print (PlayerPrefs.GetInt("Noise", 1));
		// The default of 1 leaves the noise effect on when the preference was never saved.
		noise.enabled = PlayerPrefs.GetInt("Noise", 1) == 1;
    }

	void InitDizgis()
	{
		dzgKeyboardAndMouse.Set("Keyboard & Mouse", "Klavye & Fare");
		dzgTouchScreen.Set("Touch screen", "Dokunmatik ekran");
	}

	bool DrawBackButton()
	{
		return GUI.Button(ScaledRect(20, 20, 128, 128), string.Empty, gsBackButton);
	}

	void Update()
	{
		if (A_InputManagerBase.IsEscapeButtonPressed())
		{
			if (page == Page.LANGUAGE) {
				Application.Quit();
			}
			else {
				ChangePage(Page.LANGUAGE);
			}
		}
	}

	void ChangePage(Page newPage)
	{
		page = newPage;
	}

	void DrawInputMenu()
	{
		Rect r = ScaledRect(0, 22 + 530, DEFAULT_WIDTH, 170);
		gsEmptyButton.fontSize = FontSize(160);
		if (GUI.Button(r, dzgTouchScreen.s, gsEmptyButton))
		{
			PlayerPrefs.SetInt(CH_GameManager.PlayerPrefsMobileControls, 1);
			SceneManager.LoadScene("Menu");
		}
		r.y += Y(200);
		if (GUI.Button(r, dzgKeyboardAndMouse.s, gsEmptyButton))
		{
			PlayerPrefs.SetInt(CH_GameManager.PlayerPrefsMobileControls, 0);
			SceneManager.LoadScene("Menu");
		}
	}

	void DrawLanguageMenu()
	{
		Rect r = new Rect(0, Y(670), X(500,true), Y(298));
		float distance = X(40, false);
		// The two flags mirror each other about the screen centre, leaving a gap of twice the
		// distance between them.
		r.x = Screen.width / 2f - distance - r.width;
		if (GUI.Button(r, string.Empty, gsFlagTurkish))
		{
			A_Language.SetLanguage(A_Language.Language.TURKISH);
			ChangePage(Page.INPUT);
		}
		r.x = Screen.width / 2f + distance;
		if (GUI.Button(r, string.Empty, gsFlagEnglish))
		{
			A_Language.SetLanguage(A_Language.Language.ENGLISH);
			ChangePage(Page.INPUT);
		}

		if (DrawBackButton())
		{
			Application.Quit();
		}
	}

	void OnGUI()
	{
		switch (page)
		{
		case Page.LANGUAGE:
			DrawLanguageMenu();
			break;
		case Page.INPUT:
			DrawInputMenu();
			break;
		default:
			break;
		}
	}
}
