/*
 * Polls each frame whether AnsweredRigh has reached a non-zero TotalRightAnswer. When it has, it
 * adds one right quiz to the shared Quizzes group. It then either shows the ending page for the
 * current language or swaps in the next quiz. QuizButtonAction on the child buttons raises and
 * lowers TotalRightAnswer and TotalWrongAnswer.
 */
using UnityEngine;

public class QuizRightAnswerTotal : MonoBehaviour
{
    //pure multi quiz
    public int TotalRightAnswer;
    /// <summary>
    /// Wrong-answer tally kept by QuizButtonAction; the completion check here does not read it.
    /// </summary>
    public int TotalWrongAnswer;
    public int AnsweredRigh;

    void Update()
    {
        //Pure Multiqiz

        if (TotalRightAnswer != 0)
        {
            // The non-zero guard above keeps a quiz with no option marked right from counting as
            // solved while both counts are still 0.
            if (AnsweredRigh == TotalRightAnswer)
            {

                // Looked up by name, so the Quizzes object must be active for GameObject.Find to
                // return it.
                GameObject QuizGroup = GameObject.Find("Quizzes");
                // Counts this quiz as answered right in the group-wide total, before deciding
                // whether to finish or move on.
                QuizGroup.GetComponent<QuizProperty>().RightQuiz = QuizGroup.GetComponent<QuizProperty>().RightQuiz + 1;
                int CurrentQuiz = QuizGroup.GetComponent<QuizProperty>().CurrentQuiz;
                int TotalQuiz = QuizGroup.GetComponent<QuizProperty>().TotalQuiz;
                //Quizzes Done:
                if (CurrentQuiz == TotalQuiz)
                {
                    // hide this quiz not quizzes!
                    transform.parent.gameObject.SetActive(false);
                    //show final page
                    string CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
                    string CurrentRightQuizzes = QuizGroup.GetComponent<QuizProperty>().RightQuiz.ToString();
                    string StudentId = PlayerPrefs.GetString("StudentID");
                    string CurrentStoryId = GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId;

                    // Only Arabic and English have ending pages. Any other language value shows
                    // nothing after the quiz is hidden.
                    if (CurrentLanguage == "Arabic")
                    {
                        GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().QuizEndingPageArabic.SetActive(true);
                    }

                    else if (CurrentLanguage == "English")
                    {
                        GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().QuizEndingPageEnglish.SetActive(true);
                    }


                }

                //Start Another Quiz:
                else if (CurrentQuiz < TotalQuiz)
                {
                    // Same 1-based swap as BoxItemTotal.ShowNextQuiz. With CurrentQuiz 1,
                    // Quizzes[0] is hidden, Quizzes[1] is shown and the shared counter becomes 2.
                    int NextQuiz = CurrentQuiz;
                    CurrentQuiz = CurrentQuiz - 1;
                    QuizGroup.GetComponent<QuizProperty>().Quizzes[CurrentQuiz].SetActive(false);
                    QuizGroup.GetComponent<QuizProperty>().Quizzes[NextQuiz].SetActive(true);
                    QuizGroup.GetComponent<QuizProperty>().CurrentQuiz = QuizGroup.GetComponent<QuizProperty>().CurrentQuiz + 1;
                }
            }
        }
        
    }

}
