using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles a tap on one answer button of a quiz question; each button carries its own AnswerStatus
/// and allows a single answer.
/// </summary>
public class AnswerQuestion : MonoBehaviour
{
    /// <summary>
    /// Compared case-sensitively; any value other than exactly "Right" or "Wrong" still stops the
    /// question audio and locks the button, but plays nothing and never advances.
    /// </summary>
    public string AnswerStatus; //Can be "Right" or "Wrong".

    /// <summary>
    /// Set after the first tap, so repeated taps during the 3-second delay cannot queue a second
    /// Invoke or count twice.
    /// </summary>
    bool Answered;

    /// <summary>
    /// This is called whenever we tab a kid Answer button.
    /// </summary>
    public void OnMouseDown()
    {
        //Checks if the player has answered the question already or not.
        if (Answered == false)
        {//If the player has not answered, then he can.

            //This checks whether the question audio is still playing or not, and then stops it.
            if(GameObject.Find("RecordQuestionButton").GetComponent<AudioSource>().isPlaying == true)
            {
                // Stopped first so the question audio does not overlap the answer sound played
                // just after.
                GameObject.Find("RecordQuestionButton").GetComponent<AudioSource>().Stop();
            }

            //Play the quiz elemnts accordingly depending on the answer result.
            if(AnswerStatus == "Wrong")
            {//If the player has chosen a wrong answer.
                GameObject.Find("WrongAnswerAudio").GetComponent<AudioSource>().Play();

                //This animation creates a bounce effect on the text to catch drawing writter's attention.
                GameObject.Find("QuizWrongAnswerAnim").GetComponent<Animation>().Play("QuizWrongAnim"); //Red Animation.

                //We give the drawing writter 3 seconds before changing the question.
                Invoke("CheckQuestionOrder", 3f);
            }
            else if(AnswerStatus == "Right")
            {//If the player has chosen a Right answer.
                // A right answer only schedules the counter increment and does not call
                // CheckQuestionOrder, so advancing after a right answer depends on something
                // outside this method.
                GameObject.Find("RightAnswerAudio").GetComponent<AudioSource>().Play();

                //This animation creates a bounce effect on the text to catch drawing writter's attention.
                GameObject.Find("QuizRightAnswerAnim").GetComponent<Animation>().Play("QuizRightAnim"); //Green Animation.

                //We give the drawing writter 3 seconds before changing the question.
                Invoke("SendRightAnswerCounter", 3f);

                //Makes the button green to affirm that it is the correct answer.
                GetComponent<Image>().color = new Color32(0, 195, 4, 255);
            }

            //This ensures that the player has already answered the question.
            Answered = true;
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming this method silently breaks the right-answer
    /// count.
    /// </summary>
    public void SendRightAnswerCounter()
    {
        //send the total right answers in the scene to the QuizRightAnswerTotal agent.
        gameObject.transform.parent.GetComponent<QuizRightAnswerTotal>().AnsweredRigh++;
    }

    /// <summary>
    /// Called by name through Invoke after a wrong answer. CurrentQuiz is treated as 1-based, e.g.
    /// CurrentQuiz 2 hides Quizzes[1] and shows Quizzes[2].
    /// </summary>
    public void CheckQuestionOrder()
    {
        //get the current quiz number.
        int CurrentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz;

        //get the length of the quiz queue which is 5 in our case.
        int TotalQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz;

        //Checking whether we have finished the last quiz in the queue or not.
        if(CurrentQuiz == TotalQuiz)//we have reached 5 and we reached the end.
        {//Then we stop showing question and it's answers.

            //This deactivates the current question that we have just answered.
            gameObject.transform.parent.gameObject.SetActive(false);


            //This checks the current language settings and then actives the colsing page accordingly.
            string CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");

            // Any stored language other than "Arabic" or "English", including an empty value,
            // shows no closing page.
            if(CurrentLanguage == "Arabic")
            {
                GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().QuizEndingPageArabic.SetActive(true);
            }
            else if(CurrentLanguage == "English")
            {
                GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().QuizEndingPageEnglish.SetActive(true);
            }
        }
        else if(CurrentQuiz < TotalQuiz)//We have not yet reached 5.
        {

            // The 1-based current number equals the 0-based index of the next question, so it is
            // kept before decrementing.
            int OldCurrentQuiz = CurrentQuiz;//Rembering where we clicked from.

            // Quizzes must hold at least TotalQuiz entries and CurrentQuiz must start at 1, or
            // these lookups go out of range.
            CurrentQuiz--; //since the initial index is 0

            //deactivate current question that we just answered
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[CurrentQuiz].SetActive(false);

            //activate the next question.
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[OldCurrentQuiz].SetActive(true);

            //loop back to the quiz queue.
            GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz++;
        }
    }
}
