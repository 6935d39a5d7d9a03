/*
 * Localises the online-story scene's home-back box, its yes and no buttons and the error box:
 * ToArabic and ToEnglish each set the same five Images to the matching sprites. Awake applies the
 * saved CurrentLanguage; unlike LanguageMainMenu it sets no default, so an unset or other value
 * leaves the authored sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageOnlineStory : MonoBehaviour {
    public Image HomeBackBox;
    public Image HomeYesButton;
    public Image HomeNoButton;
    public Sprite HomeBackBoxArabic;
    public Sprite HomeBackBoxEnglish;
    public Sprite HomeYesButtonArabic;
    public Sprite HomeYesButtonEnglish;
    public Sprite HomeNoButtonArabic;
    public Sprite HomeNoButtonEnglish;
    public Image ErrorMunuBG;
    public Image ErrorAcceptButton;
    public Sprite ErrorMunuBGArabic;
    public Sprite ErrorMunuBGEnglish;
    public Sprite ErrorAcceptArabic;
    public Sprite ErrorAcceptEnglish;
    // Use this for initialization
    void Awake () {
        string CurrentLanguge = PlayerPrefs.GetString("CurrentLanguage");
        if (CurrentLanguge == "Arabic")
        {
            ToArabic();
        }
        else if (CurrentLanguge == "English")
        {
            ToEnglish();
        }
    }
    public void ToArabic()
    {
        HomeBackBox.sprite = HomeBackBoxArabic;
        HomeYesButton.sprite = HomeYesButtonArabic;
        HomeNoButton.sprite = HomeNoButtonArabic;
        ErrorMunuBG.sprite = ErrorMunuBGArabic;
        ErrorAcceptButton.sprite = ErrorAcceptArabic;
    }
    public void ToEnglish()
    {
        HomeBackBox.sprite = HomeBackBoxEnglish;
        HomeYesButton.sprite = HomeYesButtonEnglish;
        HomeNoButton.sprite = HomeNoButtonEnglish;
        ErrorMunuBG.sprite = ErrorMunuBGEnglish;
        ErrorAcceptButton.sprite = ErrorAcceptEnglish;
    }
}
