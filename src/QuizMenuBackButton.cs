/*
 * Leaves the quiz type menu. When BackToQuiz is set, it also restores the editor controls and
 * shows the current quiz; otherwise it only hides the menu.
 */
using UnityEngine;

public class QuizMenuBackButton : MonoBehaviour
{
    public bool BackToQuiz;
    public bool BackToStory;
    public GameObject QuizMenu;
    public GameObject QuizCloseButton;
    public GameObject QuizSaveButton;
    public GameObject QuizNumberText;

    public void OnMouseDown()
    {
        if (BackToQuiz)
        {
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = true;
            QuizCloseButton.SetActive(true);
            QuizSaveButton.SetActive(true);
            QuizNumberText.SetActive(true);

            var CurrentQuizNumber = GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz;
            // CurrentQuiz is 1-based; for example, CurrentQuiz 3 reactivates Quizzes[2].
            CurrentQuizNumber--;
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[CurrentQuizNumber].SetActive(true);

        }
        QuizMenu.SetActive(false);
    }
}
