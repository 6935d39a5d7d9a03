/*
 * Flips the saved CurrentLanguage between Arabic and English and applies it through the
 * LanguageMainMenu on the object named Languages; with an unset or other value it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchLanguageButton : MonoBehaviour {
    public void SwitchLanguage()
    {
        string CurrentLanguge = PlayerPrefs.GetString("CurrentLanguage");
        if (CurrentLanguge == "Arabic")
        {
            // The key is saved first, so Awake handlers in scenes loaded later read the new
            // language.
            PlayerPrefs.SetString("CurrentLanguage","English");
            GameObject.Find("Languages").GetComponent<LanguageMainMenu>().ToEnglish();
        }
        else if (CurrentLanguge == "English")
        {
            PlayerPrefs.SetString("CurrentLanguage", "Arabic");
            GameObject.Find("Languages").GetComponent<LanguageMainMenu>().ToArabic();
        }
    }
}
