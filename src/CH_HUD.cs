/*
 * Draws the in-game IMGUI overlay from flags read each frame off the CH_GameManager found at
 * Start, so Start must run before OnGUI. OnGUI shows at most one full-screen end state, checked in
 * the order completed, dead, game over. Otherwise it layers the key icon, then the mobile pause
 * and pistol buttons or the desktop crosshair. Button presses call back into the manager through
 * PauseGame, DrawPistol, UndrawPistol and Shoot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CH_HUD : A_UiBase {

	CH_GameManager gm;
	public GUIStyle gsLeftButton, gsRightButton, gsText;
	public GUIStyle gsPistol, gsPistolRemove, gsShoot, gsPauseButton;
	public Texture texKey, texOldFilm, texCrosshair, texBlood, texBlack;

	A_Dizgi dzgYouAreFree, dzgShoot, dzgOneOfThem;

	bool DrawPauseButton()
	{
		return GUI.Button(ScaledRect(20, 20, 128, 128), string.Empty, gsPauseButton);
	}

	void InitDizgis()
    {
		dzgYouAreFree.Set("You are free now.\nThey are not.\n\nPlay again for random key location and clown behaviour.",
		                  "Özgürsün artık.\nOnlar değil.\n\nRastgele anahtar konumu ve palyaço davranışı için yeniden oynayın.");
		dzgShoot.Set("SHOOT", "ATEŞ");
		dzgOneOfThem.Set("YOU ARE ONE OF THEM NOW!", "ARTIK ONLARDAN BİRİSİN!");
    }

	void Start ()
	{
		InitDizgis();
		gm = Object.FindObjectOfType<CH_GameManager>();
	}

	void Update ()
	{
	}

	void DrawKey()
	{
		GUI.color = new Color(1, 1, 1, 0.8f);
		Rect rKey = ScaledRect(0, 70, 233, 89);
		rKey.x = CenteredXPosByWidth(rKey.width);
		GUI.DrawTexture(rKey, texKey);
	}

	void DrawEndGame()
	{
		// The background rect is overridden to span the full width and twice the screen height,
		// starting half a screen above the top. At a height of 1080 pixels it covers y from -540
		// to 1620, so the film texture overflows both edges.
		Rect r = ScreenBackgroundRect(true);
		r.y = -Screen.height / 2f;
		r.x = 0;
		r.width = Screen.width;
		r.height = 2 * Screen.height;
		GUI.DrawTexture(r, texOldFilm);

		Rect rGameOver = ScaledRect(0, 100, 1400, 900);
		rGameOver.x = CenteredXPosByWidth(rGameOver.width);
		gsText.fontSize = FontSize(150);
		gsText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rGameOver, dzgYouAreFree.s, gsText);
	}

	void DrawPistolButton()
	{
		Rect rButton = ScaledRect(0, 10, 229, 229);
		// Only the scaled size is kept; the button is pinned 10 scaled units in from the right and
		// bottom edges.
		rButton.x = Screen.width - rButton.width - X(10, true);
		rButton.y = Screen.height - rButton.height - Y(10);
		if (!gm.bIsPistolDrawn)
		{
			if (GUI.Button(rButton, string.Empty, gsPistol))
			{
				gm.DrawPistol();
			}
		}
		else
		{
			if (GUI.Button(rButton, string.Empty, gsPistolRemove))
			{
				gm.UndrawPistol();
			}
		}
	}

	void DrawShootButton()
	{
		Rect rButton = ScaledRect(0, 894, 264, 174);
		rButton.x = CenteredXPosByWidth(rButton.width);
		gsShoot.fontSize = FontSize(80);
		if (GUI.Button(rButton, dzgShoot.s, gsShoot))
		{
			gm.Shoot();
		}
	}

	void DrawCrosshair()
	{
		float size = Y(64);
		// Both sides use the vertical scale, so the crosshair stays square and centred. At
		// 1920x1080 with a size of 64 pixels it sits at (928, 508).
		Rect rCrosshair = new Rect((Screen.width - size) / 2, (Screen.height - size) / 2, size, size);
		GUI.DrawTexture(rCrosshair, texCrosshair);
	}

	void DrawBloodStain()
	{
		Rect r = ScreenBackgroundRect(true);
		GUI.DrawTexture(r, texBlood);
	}

	void DrawGameOver()
	{
		Rect r = BackgroundRect();
		GUI.color = new Color(1, 1, 1, 0.3f);
		GUI.DrawTexture(r, texBlack);
		GUI.color = Color.white;

		// The label covers only the lower half of the screen: it starts at half the height and is
		// half the height tall.
		r.y = Screen.height / 2f;
		r.height = r.y;
		gsText.fontSize = FontSize(200);
		GUI.Label(r, dzgOneOfThem.s, gsText);
	}

	void OnGUI()
	{
		if (gm.bIsGameCompleted)
		{
			DrawEndGame();
			return;
		}
		if (gm.bIsPlayerDead)
		{
			DrawBloodStain();
			return;
		}
		if (gm.bIsGameOver)
		{
			DrawGameOver();
			return;
		}
		if (gm.bIsKeyPicked)
		{
			DrawKey();
		}
		if (!gm.bIsGamePaused && gm.IsGameMobile())
		{
			if (DrawPauseButton()) gm.PauseGame();
		}
		if (!gm.IsGameMobile())
		{
			if (gm.bIsPistolDrawn && gm.bIsShootAvailable)
			{
				DrawCrosshair();
			}
		}
		else
		{
			DrawPistolButton();
			if (gm.bIsPistolDrawn && !gm.bIsGamePaused && gm.bIsShootAvailable)
			{
				DrawCrosshair();
				DrawShootButton();
			}
		}
	}
}
