using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Database;
using UnityEngine.UI;

public class SortQuizLanguageSwitch : MonoBehaviour
{
    //for the input field placeholder text difference language
    public Text QuestionPlaceHolderText;
    public Text BoxAInputHolder;
    public Text BoxBInputHolder;

	// Use this for initialization
	void Start ()
    {
        //detect the language player currently choose
        string LanguagePlayerIsCurrectlyUsing = PlayerPrefs.GetString("CurrentLanguage");
        //if chosing arabic
        if (LanguagePlayerIsCurrectlyUsing == "Arabic")
        {
            QuestionPlaceHolderText.text = "إضغط لكتابة السؤال!";
            // Both boxes share one placeholder, so each box's input field shows the same text.
            BoxAInputHolder.text = "اسم الصندوق";
            BoxBInputHolder.text = "اسم الصندوق";
        }
        //if choosing english
        else if (LanguagePlayerIsCurrectlyUsing == "English")
        {
            QuestionPlaceHolderText.text = "Click to write the question";
            BoxAInputHolder.text = "Box Name";
            BoxBInputHolder.text = "Box Name";
        }
    }
}
