using UnityEngine.UI;
using UnityEngine;

public class QuizPropertyButtons : MonoBehaviour
{
    public GameObject QuizMenu;
    public GameObject QuizzesParentContainer;
    public GameObject QuizNumberText;
    public GameObject NextQuizButton;
    public GameObject BackQuizButton;
    public int CurrentQuiz;
    public int PreviousQuiz;

    /// <summary>
    /// Opens the quiz menu to add a quiz; the quizzes, their count and Next and Back go out of
    /// sight until the menu is left or a quiz is added.
    /// </summary>
    public void AddQuizButton()
    {
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = false;
        for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
        {
            QuizzesParentContainer.transform.GetChild(i).gameObject.SetActive(false);
        }
        QuizNumberText.SetActive(false);
        NextQuizButton.SetActive(false);
        BackQuizButton.SetActive(false);
        QuizMenu.SetActive(true);
    }
    /// <summary>
    /// CurrentQuiz is 1-based: hides index CurrentQuiz-1, shows index CurrentQuiz, then stores
    /// CurrentQuiz+1. From 2 of 3 it hides [1], shows [2] and stores 3. On the last quiz it throws.
    /// </summary>
    public void NextButton()
    {
        CurrentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz;//get the current quiz from component value

        GameObject.Find("Quizzes").GetComponent<QuizProperty>().PreviousQuiz = CurrentQuiz;//chage value to previous quiz from the component CurrentQuiz value
        CurrentQuiz--;//change current quiz to its array index
        GameObject[] Quizzes = GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes;
        Quizzes[CurrentQuiz].SetActive(false);
        CurrentQuiz++;//currentquiz value+1
        Quizzes[CurrentQuiz].SetActive(true);
        CurrentQuiz++;
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz = CurrentQuiz;//save current value  to the component value
    }
    /// <summary>
    /// Mirror of NextButton: from 3 it hides [2], shows [1] and stores 2. Called on quiz 1, it
    /// throws.
    /// </summary>
    public void BackButton()
    {
        CurrentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz;//get the current quiz from component value
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().PreviousQuiz = CurrentQuiz;//chage value to previous quiz from the component CurrentQuiz value
        CurrentQuiz--;//change current quiz to its array index
        GameObject[] Quizzes = GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes;
        Quizzes[CurrentQuiz].SetActive(false);
        CurrentQuiz--;
        Quizzes[CurrentQuiz].SetActive(true);
        CurrentQuiz++;
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz = CurrentQuiz;//save current value  to the component value

    }
}
