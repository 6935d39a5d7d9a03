/*
 * Adds a quiz of the chosen type to the editor and shows it as the current, last quiz. It bumps
 * QuizProperty's counters and sets NewQuizAdded, so QuizProperty's next Update rebuilds Quizzes
 * from the container, which already includes the new child. The menu's back button is set to
 * return to the quiz.
 */
using UnityEngine;

public class SelectQuizType : MonoBehaviour
{
    public bool ImageMultiQuiz;
    public bool TextMultiQuiz;
    public bool SortImageQuiz;
    public bool LinkWordsQuiz;
    public GameObject QuizzesParent;
    public GameObject QuizMenu;
    public GameObject QuizCloseButton;
    public GameObject QuizSaveButton;
    public GameObject QuizNumberText;

    private GameObject QuizInsta;
    public void OnMouseDown()
    {
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = true;
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().NewQuizAdded = true;
        // The new quiz is last and current: TotalQuiz 2 becomes 3 and CurrentQuiz 3, shown as
        // "3/3".
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz += 1;
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz;

        QuizMenu.SetActive(false);
        QuizCloseButton.SetActive(true);
        QuizSaveButton.SetActive(true);
        QuizNumberText.SetActive(true);

        // Leaving the menu later brings back the quiz view instead of the story.
        var ObjectRefrence = QuizMenu.GetComponent<QuizMenuBackButton>();
        ObjectRefrence.BackToStory = false;
        ObjectRefrence.BackToQuiz = true;
        

        // Each flag is checked in turn, so if several are set the last true one decides the
        // prefab.
        if (ImageMultiQuiz)
        {
            QuizInsta = Instantiate(Resources.Load("Quizzes/ImageMultiQuiz") as GameObject);
        }
        if (TextMultiQuiz)
        {
            QuizInsta = Instantiate(Resources.Load("Quizzes/TextMultiQuiz") as GameObject);
        }
        if (SortImageQuiz)
        {
            QuizInsta = Instantiate(Resources.Load("Quizzes/SortImageQuiz") as GameObject);
        }
        if (LinkWordsQuiz)
        {
            QuizInsta = Instantiate(Resources.Load("Quizzes/LinkWordsQuiz") as GameObject);
        }


        QuizInsta.transform.parent = QuizzesParent.transform;
        QuizInsta.transform.localPosition = QuizzesParent.transform.localPosition; 
        // The quiz is placed at the container's local position and shrunk to 0.86 of its prefab
        // size.
        QuizInsta.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
        var currentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz;
        // Named from the new total, for example "Quiz3".
        string newName = "Quiz" + currentQuiz;
        QuizInsta.gameObject.name = newName;
    }
}
