/*
 * Localises the main menu: ToArabic and ToEnglish assign matching sprites and texts to the error,
 * delete, online-search, update and language-button elements and switch every child of
 * PlayOnlineStoriesCard. Awake applies the saved CurrentLanguage, and SwitchLanguageButton calls
 * these methods after changing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageMainMenu: MonoBehaviour {
    public Image ErrorMunuBG;
    public Image ErrorAcceptButton;
    public Sprite ErrorMunuBGArabic;
    public Sprite ErrorMunuBGEnglish;
    public Sprite ErrorAcceptArabic;
    public Sprite ErrorAcceptEnglish;
    public Text DeleteCoverMessgae;
    public Image DelteAcceptButton;
    public Image DeleteDenaiButton;
    public Sprite DelteAcceptArabic;
    public Sprite DelteAcceptEnglish;
    public Sprite DeleteDenaiArabic;
    public Sprite DeleteDenaiEnglish;
    public GameObject PlayOnlineStoriesCard;
    public Image OnlineSearchButton;
    public Sprite OnlineSearchButtonArabic;
    public Sprite OnlineSearchButtonEnglish;
    public Text SearcFiledText;
    public Image OnlineCancelButton;
    public Sprite OnlineCancelButtonArabic;
    public Sprite OnlineCancelButtonEnglish;
    public Text AppUpdateText;
    public Image AppUpdateAcceptButton;
    public Sprite AppUpdateAcceptButtonArabic;
    public Sprite AppUpdateAcceptButtonEnglish;
    public Image LanguageButtonImage;
    public Sprite LanguageButtonImageArabic;
    public Sprite LanguageButtonImageEnglish;
    // Use this for initialization
    void Awake () {
        string CurrentLanguge = PlayerPrefs.GetString("CurrentLanguage");
	    // With no saved language the key is set to Arabic but neither method runs, so this first
	    // load keeps the scene's authored sprites and texts; later loads apply Arabic.
	    if(CurrentLanguge == null || CurrentLanguge == "")
        {
            PlayerPrefs.SetString("CurrentLanguage", "Arabic");
        }     
        else if (CurrentLanguge == "Arabic")
        {
            ToArabic();
        }
        else if (CurrentLanguge == "English")
        {
            ToEnglish();
        }
    }
    public void ToEnglish()
    {
        ErrorMunuBG.sprite = ErrorMunuBGEnglish;
        ErrorAcceptButton.sprite = ErrorAcceptEnglish;
        DeleteCoverMessgae.text = "Story will be deleted";
        DelteAcceptButton.sprite = DelteAcceptEnglish;
        DeleteDenaiButton.sprite = DeleteDenaiEnglish;
        // Each child of PlayOnlineStoriesCard must carry an OnlineStoryCoverSwitch, or
        // GetComponent returns null and the call throws, leaving the later elements unchanged.
        for(int i = 0; i < PlayOnlineStoriesCard.transform.childCount; i++)
        {
            PlayOnlineStoriesCard.transform.GetChild(i).GetComponent<OnlineStoryCoverSwitch>().SwitchCoverToEnglish();
        }
        OnlineSearchButton.sprite = OnlineSearchButtonEnglish;
        SearcFiledText.text = "Enter Story ID";
        OnlineCancelButton.sprite = OnlineCancelButtonEnglish;
        AppUpdateText.text = "There Update Available, Please Update The App";
        AppUpdateAcceptButton.sprite = AppUpdateAcceptButtonEnglish;
        // The language button gets the opposite language's sprite, the one a tap on the switch
        // button moves to.
        LanguageButtonImage.sprite = LanguageButtonImageArabic;

    }
    public void ToArabic()
    {
        ErrorMunuBG.sprite = ErrorMunuBGArabic;
        ErrorAcceptButton.sprite = ErrorAcceptArabic;
        DeleteCoverMessgae.text = "سوف يتم مسح القصة";
        DelteAcceptButton.sprite = DelteAcceptArabic;
        DeleteDenaiButton.sprite = DeleteDenaiArabic;
        for (int i = 0; i < PlayOnlineStoriesCard.transform.childCount; i++)
        {
            PlayOnlineStoriesCard.transform.GetChild(i).GetComponent<OnlineStoryCoverSwitch>().SwitchCoverToArabic();
        }
        OnlineSearchButton.sprite = OnlineSearchButtonArabic;
        SearcFiledText.text = "أدخل رقم القصة";
        OnlineCancelButton.sprite = OnlineCancelButtonArabic;
        AppUpdateText.text = " هناك تحديث للبرنامج قم بتحديث البرنامج";
        AppUpdateAcceptButton.sprite = AppUpdateAcceptButtonArabic;
        LanguageButtonImage.sprite = LanguageButtonImageEnglish;
    }

}
