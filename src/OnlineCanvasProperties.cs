/*
 * Holds the paging state of the online story viewer and drives its controls. Start restores the
 * first page, places the page counter, and loads the story's quizzes when any were saved. Every
 * frame, Update then reads the page count from PlayerPrefs and refreshes the counter text. It also
 * sets the Back and Next buttons and the ShowEndPage and ShowQuizzes flags that
 * OnlineCanvasPageButtons.NextCanvas acts on.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineCanvasProperties : MonoBehaviour
{
    /// <summary>
    /// Zero-based index into KidCanvases, also read by LoadOnlineStory.Load to pick the page to
    /// restore.
    /// </summary>
    public int CurentPage;
    public int PreviousPage;
    public int NextPage;
    /// <summary>
    /// Index of the last page rather than a count: the last page is reached when CurentPage equals
    /// it.
    /// </summary>
    public int TotalPages;
    public int TotalStoryQuiz;
    public GameObject[] KidCanvases;
    public GameObject StoryEndingPageArabic;
    public GameObject StoryQuizEndingPageArabic;
    public GameObject QuizEndingPageArabic;
    public GameObject StoryEndingPageEnglish;
    public GameObject StoryQuizEndingPageEnglish;
    public GameObject QuizEndingPageEnglish;
    public GameObject NextButton;
    public GameObject BackButton;
    /// <summary>
    /// Set by Update on the last page; NextCanvas reads this and ShowQuizzes to show an ending
    /// page, and CloseEndPage then keeps both buttons hidden.
    /// </summary>
    public bool ShowEndPage;
    public bool ShowQuizzes;
    public bool CloseEndPage;
    void Start()
    {
        // Load reads CurentPage, so it is reset to 0 before Canvas1 is restored.
        CurentPage = 0;
        GameObject tmpCanvas = GameObject.Find("Canvas" + (GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage + 1).ToString());
        GameObject.Find("SaveLoadGameManager").GetComponent<LoadOnlineStory>().Load();
        tmpCanvas.GetComponent<ToLoadEditPerPage>().IsLoaded = true;
        // Same 1.9 aspect split as the audio button in LoadOnlineStory; at exactly 1.9 the first
        // branch is taken.
        if (Camera.main.aspect >= 1.9f)
        {
            GameObject.Find("CanvasNumberText").GetComponent<Transform>().localPosition = new Vector3(-566, -264, 0);
        }
        else if (Camera.main.aspect <= 1.9f)
        {
            GameObject.Find("CanvasNumberText").GetComponent<Transform>().localPosition = new Vector3(-363, -264, 0);
        }
        GameObject.Find("CanvasNumberText").GetComponent<Transform>().localScale = new Vector3(0.9f,0.9f,0.9f);
        string pageNumberId = GameObject.Find("Stories").GetComponent<OnlineStoriesProperties>().Story.name + "QuizTotal";
        // GetInt gives 0 when the key is unset, which leads to the no-quiz branch.
        TotalStoryQuiz = PlayerPrefs.GetInt(pageNumberId);
        Debug.Log("Quiz total"+ TotalStoryQuiz);
        if (TotalStoryQuiz > 0)
        {
            GameObject.Find("SaveLoadGameManager").GetComponent<LoadOnlineQuiz>().Load();
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().LoadQuizToArray();
        }
        else
        {
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().QuizEdit = true;
        }
    }
    void Update()
    {
        string pageNumberId = GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId.ToString();
        // Read every frame, so a count saved later under the story id takes effect at once.
        TotalPages = PlayerPrefs.GetInt(pageNumberId);
        // Puts TotalPages + 2 before the slash and the one-based page after it; for example
        // TotalPages 3 on page index 1 gives "5/2".
        GameObject.Find("CanvasNumberText").GetComponent<Text>().text = (TotalPages + 2).ToString() + "/" + (CurentPage + 1).ToString();
        if (CurentPage == TotalPages)
        {
            if (CloseEndPage)
            {
                BackButton.SetActive(false);
                NextButton.SetActive(false);
            }
            else if (CurentPage == 0 && CurentPage == TotalPages)
            {
                // Single-page story: page 0 is also the last page.
                BackButton.SetActive(false);
                NextButton.SetActive(true) ;
                if (TotalStoryQuiz > 0)
                {
                    ShowQuizzes = true;
                }
                else
                {
                    ShowEndPage = true;
                }
            }
            else
            {
                BackButton.SetActive(true);
                NextButton.SetActive(true);
                if (TotalStoryQuiz > 0)
                {
                    ShowQuizzes = true;
                }
                else
                {
                    ShowEndPage = true;
                }
            }
        }
        else if (CurentPage == 0 && CurentPage != TotalPages)
        {
            BackButton.SetActive(false);
            NextButton.SetActive(true);
            ShowEndPage = false;
            ShowQuizzes = false;
        }
        else if (PreviousPage < CurentPage)
        {
            // A middle page reached going forward or back shows both buttons and clears the end
            // flags. If PreviousPage equals CurentPage, neither branch runs and the buttons keep
            // their last state.
            BackButton.SetActive(true);
            NextButton.SetActive(true);
            ShowEndPage = false;
            ShowQuizzes = false;
        }
        else if (PreviousPage > CurentPage)
        {
            BackButton.SetActive(true);
            NextButton.SetActive(true);
            ShowEndPage = false;
            ShowQuizzes = false;
        }
    }
}
