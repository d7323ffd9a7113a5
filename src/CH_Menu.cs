using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;

public class CH_Menu : A_UiBase {

	enum Page {
        LOADING,
		MAIN,
		CREDITS_A,
		CREDITS_B,
		SUPPORT,
		OPTIONS,
		INSTRUCTIONS
	};

	public A_Ad ad;

	Page page = Page.MAIN;
	public string sVersion = "Version 1.0";

	public Sprite sprLanguageBG, sprMainBG, sprOldFilm, sprInstructionsBG;
	public SpriteRenderer sr;
	public Texture texBlack;
	public Texture texVeltatecLogo;
	public Texture2D texCursor;

	public GUIStyle gsText, gsWebsite, gsMail, gsFacebook, gsTwitter, gsBackButton;
	public GUIStyle gsButton, gsEmptyButton, gsQuit, gsOptions;

	public NoiseAndScratches noise;
	public CH_OptionsMenu optionsMenu;

	A_Dizgi dzgLoading, dzgClownHouse;
	A_Dizgi dzgPlay, dzgCredits, dzgSupport, dzgOptions, dzgQuit;
	A_Dizgi[] dzgInstructions;
	A_Dizgi dzgNext;
	int instructionCounter;

    void Start()
    {
		InitDizgis();
		noise.enabled = PlayerPrefs.GetInt(optionsMenu.sNoise, 1) == 1;
    }

	void InitDizgis()
	{
		dzgLoading.Set("LOADING", "YÜKLENİYOR");
		dzgClownHouse.Set("CLOWN\nHOUSE", "PALYAÇO\nEVİ");
		dzgPlay.Set("Play", "Oyna");
		dzgCredits.Set("Credits", "Yapımcı");
		dzgSupport.Set("Support", "Destek");
		dzgOptions.Set("Options", "Ayarlar");
		dzgQuit.Set("Quit", "Çıkış");

		dzgInstructions = new A_Dizgi[5];
		dzgInstructions[0].Set("You are trapped in a darkened house with lunatic clowns, due to a meaningless reason.",
		                       "Akıl hastası palyaçolarla dolu, güneş görmeyen bir evde mahsursun, anlamsız bir sebepten ötürü.");
		dzgInstructions[1].Set("You need to find the key to escape the house. Hidden in a random spot.",
		                       "Evden kaçmak için anahtarı bulman gerek. Rastgele bir yerde gizli.");
		dzgInstructions[2].Set("Some of the clowns are evil and they want to kill you. You don't know which.",
		                       "Palyaçolardan bazıları kötü niyetli ve seni öldürmek istiyor. Hangileri, bilmiyorsun.");
		dzgInstructions[3].Set("You have a pistol in your hand, use it to defend yourself.",
		                       "Elinde bir tabanca var, kendini savunmak için kullan.");
		bool bMobile = false;
		#if UNITY_ANDROID && !UNITY_EDITOR
		bMobile = true;
		#endif
		if (bMobile)
		{
			dzgInstructions[3].eng += "\n\n(Pistol icon)";
			dzgInstructions[3].tr  += "\n\n(Tabanca ikonu)";
		}
		else {
			dzgInstructions[3].eng += "\n\n(Right mouse click)";
			dzgInstructions[3].tr  += "\n\n(Sağ mouse tuşu)";
		}
		dzgInstructions[4].Set("If you kill an innocent clown, you lose the game.",
		                       "Masum bir palyaçoyu öldürürsen oyunu kaybedersin.");

		dzgNext.Set("Next", "Sonraki");
	}

	bool DrawBackButton()
	{
		return GUI.Button(ScaledRect(20, 20, 128, 128), string.Empty, gsBackButton);
	}

	void Update()
	{
		if (A_InputManagerBase.IsEscapeButtonPressed())
		{
			if (page == Page.MAIN)
			{
				SceneManager.LoadScene("LanguageAndInput");
			}
			if (page == Page.SUPPORT || page == Page.OPTIONS)
			{
				page = Page.MAIN;
				sr.sprite = sprMainBG;
				optionsMenu.enabled = false;
			}
			if (page == Page.INSTRUCTIONS)
			{
				page = Page.MAIN;
				instructionCounter = 0;
				sr.sprite = sprMainBG;
			}
		}
		if (Input.anyKeyDown)
		{
			if (Screen.height - Input.mousePosition.y < Y(900)) {
				if (page == Page.CREDITS_A) {
					page = Page.CREDITS_B;
				}
				else if (page == Page.CREDITS_B) {
					page = Page.MAIN;
					sr.sprite = sprMainBG;
				}
			}
		}
	}

	void DrawVersionInfo()
	{
		float height = Y(100);
		Rect r = new Rect(X(10,false), Screen.height - height, Screen.width - X(20,true), height);
		gsText.fontSize = (int)height;
		gsText.alignment = TextAnchor.UpperRight;
		GUI.Label(r, sVersion, gsText);
	}

	void StartGame()
	{
		sr.sprite = sprOldFilm;
		page = Page.LOADING;
		Cursor.visible = false;
		Object.FindObjectOfType<Veltatec.A_VeltatecFacebookAd>().enabled = false;
		Invoke("LoadGame", 0.01f);
	}

	void LoadGame() {
		SceneManager.LoadScene("Game");
	}

	void DrawLoadingScreen()
	{
		Rect r = ScreenBackgroundRect(true);

		gsText.fontSize = FontSize(270);
		gsText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(r, dzgLoading.s, gsText);
	}

	void ChangePage(Page newPage)
	{
		page = newPage;
	}

	void DrawMainMenu()
	{
		float width = X(680,true);
		gsText.fontSize = FontSize(170);
		gsText.alignment = TextAnchor.MiddleCenter;
		Rect rText = new Rect(X(100,true), Y(150), width, Y(410));
		GUI.Label(rText, dzgClownHouse.s, gsText);

		Rect rButton = rText;
		float buttonWidth = X(300,true); float buttonHeight = Y(168); float buttonStart = Y(600);
		rButton.x = rText.x + (rText.width - buttonWidth) / 2; rButton.y = buttonStart; rButton.height = buttonHeight; rButton.width = buttonWidth;
		gsButton.fontSize = FontSize(140);
		gsButton.alignment = TextAnchor.LowerCenter;
		if (GUI.Button(rButton, dzgPlay.s, gsButton))
		{
			sr.sprite = sprInstructionsBG;
			page = Page.INSTRUCTIONS;
			gsButton.alignment = TextAnchor.MiddleCenter;
		}

		float creditsButtonWidth = rButton.width * 0.8f;
		rButton.x = rButton.x + (rButton.width - creditsButtonWidth) / 2;
		rButton.width = creditsButtonWidth; rButton.height = rButton.height * 0.8f;
		gsButton.fontSize = (int)(gsButton.fontSize * 0.8f);

		rButton.y = rButton.y + Y(200);
		if (GUI.Button(rButton, dzgCredits.s, gsButton))
		{
			sr.sprite = sprOldFilm;
			page = Page.CREDITS_A;
		}

		rButton.y = rButton.y + Y(150);
		rButton.height = Y(40);
		gsEmptyButton.fontSize = FontSize(40);
		if (GUI.Button(rButton, dzgOptions.s, gsEmptyButton))
		{
			sr.sprite = sprOldFilm;
			optionsMenu.enabled = true;
			ChangePage(Page.OPTIONS);
		}

		rButton.y = rButton.y + Y(42);
		if (GUI.Button(rButton, dzgSupport.s, gsEmptyButton))
		{
			sr.sprite = sprOldFilm;
			ChangePage(Page.SUPPORT);
		}

		rButton.y = rButton.y + Y(42);
		if (GUI.Button(rButton, dzgQuit.s, gsEmptyButton))
		{
			Application.Quit();
		}

		if (DrawBackButton())
		{
			SceneManager.LoadScene("LanguageAndInput");
		}
		DrawVersionInfo();
	}

	void DrawCredits(bool A)
	{
		Rect r = ScaledRect(0, 100, 1600, 900);
		r.x = CenteredXPosByWidth(r.width);

		gsText.fontSize = FontSize(70);
		gsText.alignment = TextAnchor.MiddleCenter;

		string s = A ?
			"PROGRAMMING\nRobin Hale\nCasey Moor\n\nANIMATIONS\nJamie Brook\n\nMUSIC\nNuages gris (Franz Liszt),\nperformed by Drew Lane"
			:
			"DESIGN\nRobin Hale\n\nMODELS & TEXTURES\nMake Human\npxl\nModeler42\nLee Varga";
		GUI.Label(r, s, gsText);

		Rect rButton = new Rect();
		rButton.width = X(128,true);
		rButton.x = Screen.width - X(20 + 20, true) - rButton.width * 2;
		rButton.height = Y(128);
		rButton.y = Y(950);
		if (GUI.Button(rButton, string.Empty, gsFacebook))
		{
			Application.OpenURL("http://facebook.example/devteam");
		}
		rButton.x = Screen.width - X(20,true) - rButton.width;
		if (GUI.Button(rButton, string.Empty, gsTwitter))
		{
			Application.OpenURL("http://twitter.example/devteam");
		}

		if (DrawBackButton()) {
			instructionCounter = 0;
			sr.sprite = sprMainBG;
			ChangePage(Page.MAIN);
		}
	}

	void DrawSupport()
	{
		Rect r = ScaledRect(780, 140, 321, 414);
		r.x = CenteredXPosByWidth(r.width);
		GUI.DrawTexture(r, texVeltatecLogo);

		Rect rButton = ScaledRect(0, 576, 826, 142);
		rButton.x = CenteredXPosByWidth(rButton.width);
		if (GUI.Button(rButton, string.Empty, gsWebsite))
		{
			Application.OpenURL("http://devteam.example");
		}

		rButton = ScaledRect(0, 576, 897, 117);
		rButton.y = Y(750);
		rButton.x = CenteredXPosByWidth(rButton.width);
		if (GUI.Button(rButton, string.Empty, gsMail))
		{
			Application.OpenURL("mailto://contact@devteam.example");
		}

		if (DrawBackButton()) {
			instructionCounter = 0;
			sr.sprite = sprMainBG;
			ChangePage(Page.MAIN);
		}
	}

	void DrawInstructions()
	{
		Rect r = new Rect(X(50,false), 0, Screen.width - X(100,false), Screen.height);
		gsText.alignment = TextAnchor.MiddleCenter;
		gsText.fontSize = FontSize(150);

		string s = dzgInstructions[instructionCounter].s;

		GUI.Label(r, s, gsText);

		Rect rButton = new Rect(0, Y(904), X(300,true), Y(168));
		gsButton.fontSize = FontSize(140);
		rButton.x = Screen.width - X(40 * 2, true) - rButton.width * 2;
		if (instructionCounter < 4)
		if (GUI.Button(rButton, dzgNext.s, gsButton))
		{
			instructionCounter++;
		}
		rButton.x = Screen.width - X(40, true) - rButton.width;
		if (GUI.Button(rButton, dzgPlay.s, gsButton))
		{
			StartGame();
		}

		if (DrawBackButton()) {
			instructionCounter = 0;
			sr.sprite = sprMainBG;
			ChangePage(Page.MAIN);
		}
	}

	void OnGUI()
	{
		switch (page)
		{
		case Page.LOADING:
			DrawLoadingScreen();
			break;
		case Page.MAIN:
			DrawMainMenu();
			break;
		case Page.CREDITS_A:
			DrawCredits(true);
			break;
		case Page.CREDITS_B:
			DrawCredits(false);
			break;
		case Page.SUPPORT:
			DrawSupport();
			break;
		case Page.INSTRUCTIONS:
			DrawInstructions();
			break;
		default:
			break;
		}
	}
}
