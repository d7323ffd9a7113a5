/// <summary>
/// Holds per-platform banner unit ID strings, set in the Inspector.
/// </summary>
public class A_Ad : UnityEngine.MonoBehaviour {

    // Public member data
    public string sAdMobAdUnityAndroidBanner;
    public string sAdMobAdUnityiOSBanner;
}
