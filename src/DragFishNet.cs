using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drags the fishing net sideways over the answer boxes; dropping it on the box matching its own
/// Box flag hides the current question and shows the next one that has text.
/// </summary>
public class DragFishNet : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    Canvas BaseCanvas;
    public Transform OriginalPosition;

    //Each of these determines if the player has dragged the Fish net to each box or not.
    public bool DidCatchFish;
    /// <summary>
    /// Exactly one Box flag is expected to be set per net; with several set, the trigger checks run
    /// in order and the last matching flag decides DidCatchFish.
    /// </summary>
    public bool BoxA;
    public bool BoxB;
    public bool BoxC;
    public bool BoxD;
    public bool BoxE;

    //Checks if we have text in each question.
    public bool Q1HasText;
    public bool Q2HasText;
    public bool Q3HasText;
    public bool Q4HasText;
    public bool Q5HasText;

    //These are the buttons we import which are located at the last page of the quiz.
    public GameObject OptionA;
    public GameObject OptionB;
    public GameObject OptionC;
    public GameObject OptionD;
    public GameObject OptionE;

    /// <summary>
    /// Q1 to Q5 must line up with BoxA to BoxE: BoxA hides Q1, BoxB hides Q2, and so on.
    /// </summary>
    public GameObject Q1;
    public GameObject Q2;
    public GameObject Q3;
    public GameObject Q4;
    public GameObject Q5;

    //This is the parent agent in the hierrarchy.
    public GameObject QuizParent;

    //Sprites sawps that make the fishing net look like a swinging fish net.
    public Sprite FishNetInHandSprite;
    public Sprite FishNetDragSprite;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named "Canvas" with a Canvas component; its scale factor converts screen
        // drag deltas to canvas units.
        BaseCanvas = GameObject.Find("Canvas").GetComponent<Canvas>();


        //Getting bool info about question text,
        //every agent that has this script has it's bool's info passed from the QuizParent.
        Q1HasText = QuizParent.GetComponent<MainTagHasText>().Q1HasText;
        // Copied once at Start, so text flags changed on QuizParent afterwards are not seen by
        // this net.
        Q2HasText = QuizParent.GetComponent<MainTagHasText>().Q2HasText;
        Q3HasText = QuizParent.GetComponent<MainTagHasText>().Q3HasText;
        Q4HasText = QuizParent.GetComponent<MainTagHasText>().Q4HasText;
        Q5HasText = QuizParent.GetComponent<MainTagHasText>().Q5HasText;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Initial Start Drag.
    public void OnBeginDrag(PointerEventData eventData)
    {
        //Swapping the fish net sprite to a dragged version.
        GetComponent<Image>().sprite = FishNetDragSprite;

        //Setting the new sprite's native dimensions.
        GetComponent<Image>().SetNativeSize();
    }

    //We keep draging the fishing net object until we stop dragging.
    public void OnDrag(PointerEventData eventData)
    {
        //these effects makes sure that we drag without moving the fishing pole with us.
        GetComponent<RectTransform>().anchoredPosition += new Vector2(eventData.delta.x, 0) / BaseCanvas.scaleFactor;

        //this calculations makes sure that the fish net drags along the horizontal axis only between 2 points of reference.
        transform.localPosition = new Vector3(
            Mathf.Clamp(transform.localPosition.x, -366, 366),
            transform.localPosition.y,
            transform.localPosition.z);
    }

    //IF WE STOP DRAGGING.
    public void OnEndDrag(PointerEventData eventData)
    {
        //Checks if the tag of the box that player put fish net in(if he really does so in the first place).
        if(DidCatchFish == true)
        {
            //The following are the options(what happens) depending on the order of the Box which the player has chosen:

            if(BoxA == true)
            {
                OptionA.SetActive(false);
                Q1.SetActive(false);

                // Skips questions without text and opens the first later one that has text; when
                // none remain the quiz step is finished.
                if (Q2HasText == true)
                {
                    Q2.SetActive(true);
                }
                else if (Q3HasText == true)
                {
                    Q3.SetActive(true);
                }
                else if (Q4HasText == true)
                {
                    Q4.SetActive(true);
                }
                else if (Q5HasText == true)
                {
                    Q5.SetActive(true);
                }
                else
                {
                    DoneQuestion();
                }
            }

            // Separate ifs rather than else-if, so if more than one Box flag were set each
            // matching branch would run on one drop.
            if (BoxB == true)
            {
                OptionB.SetActive(false);
                Q2.SetActive(false);

                if (Q3HasText == true)
                {
                    Q3.SetActive(true);
                }
                else if (Q4HasText == true)
                {
                    Q4.SetActive(true);
                }
                else if (Q5HasText == true)
                {
                    Q5.SetActive(true);
                }
                else
                {
                    DoneQuestion();
                }
            }

            if (BoxC == true)
            {
                OptionC.SetActive(false);
                Q3.SetActive(false);

                if (Q4HasText == true)
                {
                    Q4.SetActive(true);
                }
                else if (Q5HasText == true)
                {
                    Q5.SetActive(true);
                }
                else
                {
                    DoneQuestion();
                }
            }

            if (BoxD == true)
            {
                OptionD.SetActive(false);
                Q4.SetActive(false);

                if (Q5HasText == true)
                {
                    Q5.SetActive(true);
                }
                else
                {
                    DoneQuestion();
                }
            }

            // Q5 is the last question, so BoxE always finishes the step.
            if (BoxE == true)
            {
                OptionE.SetActive(false);
                Q5.SetActive(false);

                DoneQuestion();
            }
        }

        //Since we release midpoint, we make sure we reset fish net position to default.
        transform.position = OriginalPosition.position;

        //Reset the fish net sprite to default.
        GetComponent<Image>().sprite = FishNetInHandSprite;

        //Reset the fish net sprite dimensions to default.
        GetComponent<Image>().SetNativeSize();
    }

    /// <summary>
    /// Runs every physics step while overlapping, so DidCatchFish follows the last collider
    /// reported; overlapping another box with a different tag can clear a catch on the right box.
    /// </summary>
    void OnTriggerStay2D(Collider2D Other)
    {
        //Checking the box order of the box that we link with our fish net.
        //This will provide us with info in regards to what box is tagged with a certain bool,
        //which will teel us after that what order the answers are in.

        //The first box that we link the fish net to.
        if (BoxA == true)
        {
            // Box tags come from LinkWordActionButton, which sets the tag to "BoxA" to "BoxE" or
            // "Untagged" as the buttons are cycled.
            if(Other.gameObject.tag == "BoxA")
            {
                DidCatchFish = true;
                Debug.Log("it here");
            }
            else
            {
                DidCatchFish = false;
            }
        }

        //The second box that we link the fish net to.
        if (BoxB == true)
        {
            if (Other.gameObject.tag == "BoxB")
            {
                DidCatchFish = true;
            }
            else
            {
                DidCatchFish = false;
            }
        }

        //The third box that we link the fish net to.
        if (BoxC == true)
        {
            if (Other.gameObject.tag == "BoxC")
            {
                DidCatchFish = true;
            }
            else
            {
                DidCatchFish = false;
            }
        }

        //The fourth box that we link the fish net to.
        if (BoxD == true)
        {
            if (Other.gameObject.tag == "BoxD")
            {
                DidCatchFish = true;
            }
            else
            {
                DidCatchFish = false;
            }
        }

        //The fifth box that we link the fish net to.
        if (BoxE == true)
        {
            if (Other.gameObject.tag == "BoxE")
            {
                DidCatchFish = true;
            }
            else
            {
                DidCatchFish = false;
            }
        }
    }

    //if we drag the fish net to a box and then we move to another box without properly settling with a box.
    void OnTriggerExit2D(Collider2D Other)
    {
        //before proper settling with a box.
        if (BoxA == true)
        {
            // Only leaving the matching box clears the catch, so dropping the net outside every
            // box does nothing.
            if (Other.gameObject.tag == "BoxA")
            {
                DidCatchFish = false;
            }
        }

        //before proper settling with a box.
        if (BoxB == true)
        {
            if (Other.gameObject.tag == "BoxB")
            {
                DidCatchFish = false;
            }
        }

        //before proper settling with a box.
        if (BoxC == true)
        {
            if (Other.gameObject.tag == "BoxC")
            {
                DidCatchFish = false;
            }
        }

        //before proper settling with a box.
        if (BoxD == true)
        {
            if (Other.gameObject.tag == "BoxD")
            {
                DidCatchFish = false;
            }
        }

        if (BoxE == true)
        {
            if (Other.gameObject.tag == "BoxE")
            {
                DidCatchFish = false;
            }
        }
    }

    /// <summary>
    /// Same advance rule as AnswerQuestion.CheckQuestionOrder: CurrentQuiz is 1-based and equals
    /// the 0-based index of the next question.
    /// </summary>
    public void DoneQuestion()
    {
        //get the current quiz number.
        int CurrentQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz;

        //get the length of the quiz queue which is 5 in our case.
        int TotalQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().TotalQuiz;

        //Checking whether we have finished the last quiz in the queue or not.
        if(CurrentQuiz == TotalQuiz)//we have reached 5 and we reached the end.
        {//Then we stop showing question and it's answers.

            //This deactivates the quiz that we have just answered.
            QuizParent.SetActive(false);


            //This checks the current language settings and then actives the colsing page accordingly.
            string CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");

            // No closing page is shown unless the stored language is exactly "Arabic" or
            // "English".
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

            int OldCurrentQuiz = CurrentQuiz;//Rembering where we clicked from.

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
