/*
 * Closes the quiz editor, either discarding unsaved quizzes (NoSave) or saving them first
 * (YesSave). NoSave reads StoryMood, keeps the quizzes flagged for that mode (IsWasCreated in
 * Create, IsEditable in Edit) and destroys the rest. It then rebuilds QuizProperty.Quizzes and
 * TotalQuiz from the kept ones and resets the quiz counters. Both paths end by hiding every quiz
 * and editor control and switching off QuizProperty's button checks.
 */
using System.Linq;
using UnityEngine;

public class CloseQuiz1 : MonoBehaviour
{
    public GameObject QuizMenu;
    public GameObject QuizSave;
    public GameObject AddNewQuizButton;
    public GameObject NextQuizButton;
    public GameObject BackQuizButton;
    public GameObject QuizCountText;
    public GameObject CloseQuizButton;
    public GameObject QuizzesParentContainer;
    public GameObject EditButton;

    public void NoSave()
    {
        // The stored mode picks the keep rule; any value other than "Create" or "Edit" skips
        // pruning but still hides the editor.
        var MenuMood = PlayerPrefs.GetString("StoryMood");
        Debug.Log(MenuMood);
        //Array to store the Quizzes
        GameObject[] AllQuiz = new GameObject[QuizzesParentContainer.transform.childCount];
        for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
        {
            AllQuiz[i] = QuizzesParentContainer.transform.GetChild(i).gameObject;
        }

        //if create mood Destroy newly added quizzes
        if(MenuMood == "Create")
        {
            for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
            {
                // IsWasCreated is set by ShowQuizeMenu on each quiz present when the editor opened
                // in Create mode, so quizzes added after that are the ones removed.
                if (!AllQuiz[i].GetComponent<ToEditPerQuiz>().IsWasCreated)
                {
                    Destroy(AllQuiz[i]);
                    // TotalQuiz must equal the child count on entry, so that after these
                    // decrements it equals the number of kept quizzes the loop below reads with
                    // ElementAt.
                    GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz -= 1;
                }
            }
            // Example: 5 children with the 2nd and 4th unflagged gives TotalQuiz 5→3 and Quizzes =
            // [1st, 3rd, 5th], in child order.
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes = new GameObject[GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz];
            for (int i = 0; i < GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz; i++)
            {
                // The i-th kept quiz, taken from AllQuiz: GetChild still returns children destroyed
                // this frame.
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[i] = AllQuiz.Where(Quiz => Quiz.GetComponent<ToEditPerQuiz>().IsWasCreated).ElementAt(i);
                Debug.Log(i);
            }
            // Every child is hidden, including those queued for Destroy, which Unity removes only
            // at the end of the frame.
            for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
            {
                AllQuiz[i].SetActive(false);
            }
            // Navigation restarts from quiz 1 the next time the editor opens.
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz = 0;
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().PreviousQuiz = 0;
        }
        //if edit Mood Destroy quizzes that were not saved
        else if(MenuMood == "Edit")
        {
            //Destroy Fresh Quiz
            for(int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
            {
                // IsEditable is set on every quiz by QuizTempSave when saving in Edit mode, so
                // only quizzes added since the last save are dropped.
                if (!AllQuiz[i].GetComponent<ToEditPerQuiz>().IsEditable)
                {
                    Destroy(AllQuiz[i]);
                    GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz -= 1;
                }
            }

            GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes = new GameObject[GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz];
            for(int i = 0; i < GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz; i++)
            {
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[i] = AllQuiz.Where(Quiz => Quiz.GetComponent<ToEditPerQuiz>().IsEditable).ElementAt(i);
                Debug.Log(i);
            }
            for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
            {
                AllQuiz[i].SetActive(false);
            }
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz = 0;
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().PreviousQuiz = 0;
        }
       


        // Stops QuizProperty's Update from redrawing Next, Back and the count while the editor is
        // hidden.
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = false;
        QuizMenu.SetActive(false);
        QuizSave.SetActive(false);
        AddNewQuizButton.SetActive(false);
        NextQuizButton.SetActive(false);
        BackQuizButton.SetActive(false);
        QuizCountText.SetActive(false);
        CloseQuizButton.SetActive(false);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Runs QuizTempSave's save before hiding the editor; GameObject.Find only sees active objects,
    /// so "QuizSave" must be active at this point.
    /// </summary>
    public void YesSave()
    {
        GameObject.Find("QuizSave").GetComponent<QuizTempSave>().OnMouseDown();
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = false;
        QuizMenu.SetActive(false);
        QuizSave.SetActive(false);
        AddNewQuizButton.SetActive(false);
        NextQuizButton.SetActive(false);
        BackQuizButton.SetActive(false);
        QuizCountText.SetActive(false);
        CloseQuizButton.SetActive(false);
        gameObject.SetActive(false);
    }
}
