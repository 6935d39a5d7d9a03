using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeMenuButtons : MonoBehaviour {
    public GameObject HomeMenue;
    public GameObject EditSettingMenu;
    public GameObject ArabicLoadingPage;
    public GameObject EnglishLoadingPage;
    /// <summary>
    /// Shows the loading page that matches the saved language before starting the asynchronous load
    /// of MainMenu; with an unset or other language no page is shown but the load still starts.
    /// </summary>
    public void AcceptButton()
    {
        string PlayerLongange = PlayerPrefs.GetString("CurrentLanguage");
        if (PlayerLongange == "Arabic")
        {
            ArabicLoadingPage.SetActive(true);
        }
        else if (PlayerLongange == "English")
        {
            EnglishLoadingPage.SetActive(true);
        }
        SceneManager.LoadSceneAsync("MainMenu");
    }
    /// <summary>
    /// Returns from the home prompt to the edit settings menu.
    /// </summary>
    public void BackButton()
    {
        HomeMenue.SetActive(false);
        EditSettingMenu.SetActive(true);
    }
}
