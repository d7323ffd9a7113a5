using UnityEngine;
using System.Collections;

namespace Veltatec
{
    // This class puts a facebook ad on top of everything
    public class A_VeltatecFacebookAd : MonoBehaviour
    {
        public GUIStyle gsEnglish;
        public GUIStyle gsTurkish;

        private bool bIsConnectedToInternet;
        private bool bIsEnglish;

        /// <summary>
        /// Start overwrites this from PlayerPrefs. Once the banner is clicked it stays false on
        /// every later launch.
        /// </summary>
        private bool bWillWeShowAd = true;

        // Player prefs int determines if the ad will show again. 0 is show, 1 is don't show
        private string sPlayerPrefs = "DidUserClickedOnAd";

        // Use this for initialization
        void Start()
        {
            int didUserClickOnAd = PlayerPrefs.GetInt(sPlayerPrefs, 0);

            bWillWeShowAd = didUserClickOnAd == 0;

            if (bWillWeShowAd)
            {
                // The banner stays hidden until this request finishes without error, because
                // bIsConnectedToInternet starts false.
                StartCoroutine("CheckInternetConnection");

                // Read once here, so a later language change does not switch the banner style.
                bIsEnglish = A_Language.IsEnglish();
            }
            else
            {
                print("We won't show ad");
            }
        }

        // Check the internet connection, and show ad if there is one
        IEnumerator CheckInternetConnection()
        {
            WWW www = new WWW("http://www.facebook.com/examplegames");
            yield return www;
            if (www.error != null)
            {
                bIsConnectedToInternet = false;
                print("Device is NOT connected to internet.");
            }
            else
            {
                bIsConnectedToInternet = true;
                print("Device is connected to internet.");
            }
            www.Dispose();
        }

        // Centers given rectangle horizontally, keeping other properties intact
        public Rect CenterRectOnX(Rect rect)
        {
            rect.x = (Screen.width - rect.width) / 2.0f;
            return rect;
        }

        /// <summary>
        /// Sizes are designed for a 1920-pixel long side. For example, a 1280x720 screen gives a
        /// 640x100 banner at x = 320.
        /// </summary>
        private float ScaledSize(float fUnscaledSize)
        {
            float greaterSize = Mathf.Max(Screen.width, Screen.height);
            return fUnscaledSize / 1920f * greaterSize;
        }

        void OnGUI()
        {
            if (!bIsConnectedToInternet || !bWillWeShowAd)
            {
                return;
            }

            float width = ScaledSize(960f);
            float height = ScaledSize(150f);
            Rect rectAd = new Rect(0, 0, width, height);
            rectAd = CenterRectOnX(rectAd);

            GUIStyle usedStyle = (bIsEnglish) ? gsEnglish : gsTurkish;

            if (GUI.Button(rectAd,string.Empty, usedStyle))
            {
                // Open external browser
                Application.OpenURL("http://www.facebook.com/examplegames");

                // We won't show ad from now on
                bWillWeShowAd = false;
                PlayerPrefs.SetInt(sPlayerPrefs, 1);
            }
        }
    }
}
