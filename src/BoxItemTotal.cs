/*
 * Follows a drag-and-drop sorting quiz through public counters that are set from outside. When
 * TotalDraggedAnswer reaches TotalBoxItems, it schedules one of two calls three seconds later. The
 * last quiz gets the ending page in the current language, and any earlier quiz swaps to the next
 * one in the shared Quizzes group. Update polls the counters each frame, and CalledInvoke limits
 * the scheduling to once per component.
 */
using UnityEngine;

public class BoxItemTotal : MonoBehaviour
{
    public int TotalBoxItems;
    public int BoxATotalItem;
    public int BoxBTotalItem;
    public int TotalDraggedAnswer;
    public int AnsweredDragBoxA;
    public int AnsweredDragBoxB;
    private int CurrentQuiz;

    public bool BoxADone;
    public bool BoxBDone;

    /// <summary>
    /// Latch that keeps the delayed call from being scheduled again in later frames, while the
    /// completion test stays true.
    /// </summary>
    private bool CalledInvoke;
    private bool AddedRight;

    void Start()
    {
        
    }
	
	void Update ()
    {

        //Box A Done Check
        if (BoxATotalItem == AnsweredDragBoxA)
        {
            BoxADone = true;
        }

        //Box B Done Check
        if (BoxBTotalItem == AnsweredDragBoxB)
        {
            BoxBDone = true;
        }

        if (BoxADone && BoxBDone && AddedRight == false)
        {
            AddedRight = true;
        }

        //All Item dragged done
        if (TotalDraggedAnswer == TotalBoxItems && CalledInvoke == false)
        {
            // Kept in a field because ShowNextQuiz, run three seconds later, uses this captured
            // value to choose which quizzes to swap.
            CurrentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz;
            int TotalQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz;

            if (CurrentQuiz == TotalQuiz)
            {
                Invoke("ShowEndPage", 3f);
            }

            else if (CurrentQuiz < TotalQuiz)
            {
                Invoke("ShowNextQuiz", 3f);
            }
            // Set even when CurrentQuiz is above TotalQuiz and nothing was scheduled, so that case
            // never retries.
            CalledInvoke = true;
        }
    }

    public void ShowEndPage()
    {
        // Hides the parent quiz object. A language other than Arabic or English then shows no
        // ending page.
        transform.parent.gameObject.SetActive(false);
        string CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");

        if (CurrentLanguage == "Arabic")
        {
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().QuizEndingPageArabic.SetActive(true);
        }

        else if (CurrentLanguage == "English")
        {
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().QuizEndingPageEnglish.SetActive(true);
        }
    }

    public void ShowNextQuiz()
    {
        //start next quiz
        int NextQuiz = CurrentQuiz;
        // CurrentQuiz is 1-based: quiz N is Quizzes[N-1]. With CurrentQuiz 2, this hides
        // Quizzes[1], shows Quizzes[2] and moves the shared counter to 3.
        CurrentQuiz = CurrentQuiz - 1;
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[CurrentQuiz].SetActive(false);
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[NextQuiz].SetActive(true);
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz + 1;
    }

}
