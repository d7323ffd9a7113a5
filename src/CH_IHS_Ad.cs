using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CH_IHS_Ad : MonoBehaviour {

	// PlayerPrefs
	static string sPlayerPrefsBotherPlayer = "BotherPlayer";

	public Text txt, txtYes, txtNo;
	A_Dizgi dzgLoading, dzgWouldYouBe;
	public string sAndroidLink = "https://apps.example/android/horror-stories";
	public string siOSLink = "https://apps.example/ios/horror-stories";

	void InitDizgis()
	{
		dzgLoading.Set("LOADING", "YÜKLENİYOR");
		dzgWouldYouBe.Set(string.Empty, "<b>Etkileşimli Korku Hikayeleri</b>\nilginizi çeker mi?");
	}

	public static bool WillWeBotherPlayer(CH_GameManager gm) {
		return gm.bIsConnectedToInternet && PlayerPrefs.GetInt(sPlayerPrefsBotherPlayer, 1) == 1;
	}

	static void DontBotherPlayerOnceAgain() {
		PlayerPrefs.SetInt(sPlayerPrefsBotherPlayer, 0);
		PlayerPrefs.Save();
	}

	public void OpenIHS_Page()
	{
		string sLink = sAndroidLink;
		#if UNITY_ANDROID && !UNITY_EDITOR && UNITY_5_3
		sLink = sAndroidLink;
		#endif
		#if UNITY_IOS && !UNITY_EDITOR
		sLink = siOSLink;
		#endif

		Application.OpenURL(sLink);
		DontBotherPlayerOnceAgain();
		LoadGameScene();
	}

	public void Close() {
		DontBotherPlayerOnceAgain();
		LoadGameScene();
	}

	private void LoadGameScene() {
		txt.text = dzgLoading.s;
		SceneManager.LoadScene("Game");
	}
	// Use this for initialization
	void Start () {
		InitDizgis();
		if (A_Language.IsTurkish()) {
			txt.text = dzgWouldYouBe.s;
			txtYes.text = "EVET";
			txtNo.text = "HAYIR";
		}
	}
}
