/*
 * Opens the quiz editor from the story, according to StoryMood. With no quizzes in
 * QuizProperty.Quizzes, it shows the add-quiz menu and points its back button at the story. In
 * Edit mode, it raises QuizProperty flags so QuizProperty's Update shows quiz 1 and reloads the
 * count. In Create mode, it marks every existing quiz IsWasCreated, shows quiz 1 and the editor
 * controls itself, and sets the back button to return to the quiz.
 */
using UnityEngine;

public class ShowQuizeMenu : MonoBehaviour
{
    public GameObject ShowQuizMenuHolder;
    public GameObject EditButton;
    public GameObject QuizNumberText;
    public GameObject QuizCloseButton;
    public GameObject QuizSaveButton;

    public void OnMouseDown()
    {
        var gameMood = PlayerPrefs.GetString("StoryMood");

        if (gameMood == "Edit")
        {
            // An empty list leaves only the option of adding a first quiz.
            if (GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes.Length == 0)
            {
                ShowQuizMenuHolder.SetActive(true);
                var clickObject = ShowQuizMenuHolder.GetComponent<QuizMenuBackButton>();
                clickObject.BackToStory = true;
                clickObject.BackToQuiz = false;
                Debug.Log("0");

            }//if there is no quiz to show go back and suggest Add New One Quiz
            else//the there is quiz to show

            {
                if (!GameObject.Find("Quizzes").GetComponent<QuizProperty>().QuizzesWasEdited)//if quizzes were not yet Edited by the user
                {
                    // QuizEdit makes QuizProperty's next Update show quiz 1 with its close and
                    // save buttons, then clear the flag.
                    GameObject.Find("Quizzes").GetComponent<QuizProperty>().QuizEdit = true;
                    Debug.Log("editquiz11");
                }
                // QuizOpend makes QuizProperty's next Update set CurrentQuiz to 1 and read
                // TotalQuiz from the story's "QuizTotal" preference.
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().QuizOpend = true;
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = true;
                Debug.Log("editquiz");
            }
        }
        else if (gameMood == "Create")
        {
            int TotalQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes.Length;
            if (TotalQuiz == 0)//if there is no quiz to show go back and suggest Add New One Quiz
            {
                ShowQuizMenuHolder.SetActive(true);
                var clickObject = ShowQuizMenuHolder.GetComponent<QuizMenuBackButton>();
                clickObject.BackToStory = true;
                clickObject.BackToQuiz = false;
                Debug.Log("0");

            }
            else
            {
                // Marks the quizzes present now, so CloseQuiz1.NoSave keeps them and removes only
                // those added afterwards.
                for (int i = 0; i < TotalQuiz; i++)
                {
                    GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[i].GetComponent<ToEditPerQuiz>().IsWasCreated = true;
                }
                QuizNumberText.SetActive(true);
                QuizCloseButton.SetActive(true);
                QuizSaveButton.SetActive(true);
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[0].SetActive(true);
                // CurrentQuiz is 1-based, matching Quizzes[0] shown above.
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz = 1;
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().QuizOpend = true;
                GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = true;
                ShowQuizMenuHolder.GetComponent<QuizMenuBackButton>().BackToStory = false;
                ShowQuizMenuHolder.GetComponent<QuizMenuBackButton>().BackToQuiz = true;
            }
        }
    }
}
