/*
 * Swaps this object's Image sprite between an Arabic and an English cover; Awake applies the saved
 * CurrentLanguage, and an unset or other value leaves the sprite as authored. An Image must be on
 * the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryCoverSwitch : MonoBehaviour {
    public Sprite EnglishCover;
    public Sprite ArabicCover;
    // Use this for initialization
    void Awake () {
        string CurrentLanguge = PlayerPrefs.GetString("CurrentLanguage");
        if (CurrentLanguge == "Arabic")
        {
            SwitchCoverToArabic();
        }
        else if (CurrentLanguge == "English")
        {
            SwitchCoverToEnglish();
        }
    }
    public void SwitchCoverToEnglish()
    {
        this.GetComponent<Image>().sprite = EnglishCover;
    }
    public void SwitchCoverToArabic()
    {
        this.GetComponent<Image>().sprite = ArabicCover;
    }
}
