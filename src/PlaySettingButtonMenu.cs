/*
 * AcceptButton shows the loading page for the saved language and starts loading MainMenu
 * asynchronously; an unset or other language shows no page. BackButton only hides the play
 * settings menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlaySettingButtonMenu : MonoBehaviour {
    public GameObject PlaySettingMenue;
    public GameObject ArabicLoadingPage;
    public GameObject EnglishLoadingPage;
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
    public void BackButton()
    {
        PlaySettingMenue.SetActive(false);
    }
}
