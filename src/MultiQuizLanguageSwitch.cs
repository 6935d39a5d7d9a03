/*
 * Once, on start, sets the question placeholder to an Arabic or English prompt chosen by the
 * CurrentLanguage preference. Any other language leaves it unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiQuizLanguageSwitch : MonoBehaviour
{
    public Text QuestionPlaceHolderText;
    
    void Start()
    {
        string CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");

        if (CurrentLanguage == "Arabic")
        {
            QuestionPlaceHolderText.text = "إضغط لكتابة السؤال!";

        }

        else if (CurrentLanguage == "English")
        {
            QuestionPlaceHolderText.text = "Click to write the question";
        }
    }
}
