using UnityEngine;
using UnityEngine.UI;

public class QuizProperty : MonoBehaviour
{
    public int CurrentQuiz;
    public int PreviousQuiz;
    public int TotalQuiz;
    public int RightQuiz;
    public bool CheckQuizPropertyButtons;
    public bool NewQuizAdded;
    public bool QuizOpend;
    public bool QuizLoded;
    public bool QuizzesWsLoaded;
    public bool QuizEdit;
    public bool QuizzesWasEdited;
    public GameObject QuizzesParentContainer;
    public GameObject NextQuizButton;
    public GameObject BackQuizButton;
    public GameObject[] Quizzes;
    public GameObject QuizTotalText;
    public GameObject CloseQuizButton;
    public GameObject TempSaveButton;
    private string StoryMood;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // One-shot toggle: the set-up below runs on the frame after QuizOpend is raised, then
        // resets the flag.
        if (QuizOpend)
        {
            QuizTotalText.SetActive(true);
            QuizTotalText.GetComponent<RectTransform>().localPosition = new Vector3(-350, -271, 0);
            CurrentQuiz = 1;
            var StoryQuizTotal = GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId + "QuizTotal";
            // The total comes from the PlayerPrefs key "<storyId>QuizTotal"; if the key is
            // missing, GetInt returns 0.
            TotalQuiz = PlayerPrefs.GetInt(StoryQuizTotal);
            // Shown as total/current, e.g. "5/1" for five quizzes on the first one.
            GameObject.Find("QuizNumberText").GetComponent<Text>().text = TotalQuiz.ToString() + "/" + CurrentQuiz.ToString();
            // Edit mode opens on quiz 1 with its close and save buttons, as Create mode does.
            if (QuizEdit)
            {
                Quizzes[0].SetActive(true);
                CloseQuizButton.SetActive(true);
                TempSaveButton.SetActive(true);
                QuizEdit = false;
            }
            QuizzesWsLoaded = true;
            QuizOpend = false;//the toggle goes to False
        }
        // A quiz added in the editor joins the list the quiz buttons walk.
        if (NewQuizAdded)
        {
            LoadQuizToArray();
            NewQuizAdded = false;
        }
        // While the editor shows a quiz, Next is offered only when a later quiz exists and Back
        // only when an earlier one does, and the count follows the current quiz.
        if (CheckQuizPropertyButtons)
        {
            NextQuizButton.SetActive(CurrentQuiz < Quizzes.Length);
            BackQuizButton.SetActive(CurrentQuiz > 1);
            QuizTotalText.GetComponent<Text>().text = Quizzes.Length.ToString() + "/" + CurrentQuiz.ToString();
        }
    }
    /// <summary>
    /// Rebuilds Quizzes from the container's children in sibling order.
    /// </summary>
    public void LoadQuizToArray()//used only when going to edit online story
    {
        var TotalQuiz = QuizzesParentContainer.transform.childCount;
        Quizzes = new GameObject[TotalQuiz]; //setting the quiz array to the amount of quizzes in the story
        for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
        {
            Quizzes[i] = QuizzesParentContainer.transform.GetChild(i).gameObject;
        }

    }

}
