/*
 * Holds the game's current language in a static field that Awake restores from PlayerPrefs under
 * the key "Language" and SetLanguage updates and saves, using the names LanguageStringName
 * produces as stored values.
 */
using UnityEngine;

public class A_Language : MonoBehaviour
{
    public enum Language
    {
        TURKISH = 0,
        ENGLISH,
    }

    public static Language language = Language.ENGLISH;

    // Converts Language enum to string
    private static string LanguageStringName(Language l)
    {
        switch (l)
        {
            case Language.ENGLISH:
                return "ENGLISH";
            case Language.TURKISH:
                return "TURKISH";
            default:
                return "NULL";
        }
    }

    public static bool IsEnglish()
    {
        return language == Language.ENGLISH;
    }

    public static bool IsTurkish()
    {
        return language == Language.TURKISH;
    }

    void Awake()
    {
        // With no saved value the name for TURKISH is used, so a first run switches from the
        // field's ENGLISH start value to Turkish.
        string langName = PlayerPrefs.GetString("Language", LanguageStringName(Language.TURKISH));
        print("PlayerPrefs language is " + langName);
        // A stored name matching neither case leaves language as it was.
        switch (langName)
        {
            case "ENGLISH":
                language = Language.ENGLISH;
                break;
            case "TURKISH":
                language = Language.TURKISH;
                break;
        }
    }

    public static void SetLanguage(Language newLanguage)
    {
        language = newLanguage;
        print("new language is " + LanguageStringName(newLanguage));
        PlayerPrefs.SetString("Language", LanguageStringName(newLanguage));
    }

    void Update()
    {
    }
}
