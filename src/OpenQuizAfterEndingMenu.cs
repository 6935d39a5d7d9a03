/*
 * On click, marks the quiz on "Quizzes" as opened, shows its first quiz, and hides the ending page
 * that matches the language stored in PlayerPrefs; any other value hides neither page.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class OpenQuizAfterEndingMenu : MonoBehaviour
{
    public GameObject StoryQuizEndingPageArabic;
    public GameObject StoryQuizEndingPageEnglish;
    public void OnMouseDown()
    {
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().QuizOpend = true;
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[0].SetActive(true);
        string language = PlayerPrefs.GetString("CurrentLanguage");
        if (language == "Arabic")
        {
            StoryQuizEndingPageArabic.SetActive(false);

        }
        else if (language == "English")
        {
            StoryQuizEndingPageEnglish.SetActive(false);

        }
    }
}
