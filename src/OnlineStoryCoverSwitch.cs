/*
 * Sets this object's Image sprite from the CurrentLanguage preference when it wakes. Any value
 * other than "Arabic" or "English" leaves the sprite unchanged, and the public methods can switch
 * it later.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineStoryCoverSwitch : MonoBehaviour
{
    public Sprite EnglishCover;
    public Sprite ArabicCover;
    private void Awake()
    {
        var CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
        if (CurrentLanguage == "Arabic")
        {
            SwitchCoverToArabic();
        }
        else if (CurrentLanguage == "English")
        {
            SwitchCoverToEnglish();
        }
    }
    public void SwitchCoverToEnglish()
    {
        GetComponent<Image>().sprite = EnglishCover;
    }
    public void SwitchCoverToArabic()
    {
        GetComponent<Image>().sprite = ArabicCover;
    }
}
