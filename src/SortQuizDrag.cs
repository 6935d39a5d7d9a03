using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Learner-side draggable. On release it scores the drop against BoxName and then hides itself, so
/// each item can be answered only once.
/// </summary>
public class SortQuizDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public bool AllowToDrag;
    /// <summary>
    /// Set by trigger callbacks from 2D colliders, so it is only right when both this object and
    /// the boxes have colliders and one of them can receive trigger events.
    /// </summary>
    private bool IsOnBox;
    private bool IsBoxA;
    private bool IsBoxB;
    /// <summary>
    /// When false, the parent moves and is hidden instead of this object, which covers input fields
    /// wrapped in a container.
    /// </summary>
    public bool IsImageSortDrag; //for image to drag uncheck, for input field drag check
    /// <summary>
    /// Must equal the authoring button's BoxName: "BoxA", "BoxB", or empty for no box.
    /// </summary>
    public string BoxName;//find out what box is this draggable thingy:v

    private Canvas BaseCanvas;
    public Transform OriginalPosition; //referenced for grey color button origin position
    private GameObject ParentOfInput;

    void Start()
    {
        // Cached in Start because OnDrag and OnEndDrag use it, and they would fail if a drag began
        // before Start had run.
        ParentOfInput = this.transform.parent.gameObject;
    }

    void Update()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    public void OnDrag(PointerEventData eventData)
    {
        //referenced from Quiz.cs
        if (AllowToDrag)
        {
            if (IsImageSortDrag == true)
            {
                // Moves by the pointer delta in screen units, which follows the pointer only on a
                // screen-space canvas.
                transform.position += new Vector3(eventData.delta.x, eventData.delta.y); //referenced line from Quiz.cs AnsweringButtonDrag.cs, encountered error by changing Drag type to RectTransform
            }
            else
            {
                ParentOfInput.transform.position += new Vector3(eventData.delta.x, eventData.delta.y);
            }
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Any drop while touching a box is final, right or wrong. Only a drop outside every box
        // returns the item.
        if (IsOnBox) //distinguishes if he is dragging to collider box2d
        {
            //Stop all audio if something is still playing
            if (GameObject.Find("RecordQuestionButton").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("RecordQuestionButton").GetComponent<AudioSource>().Stop();
            }
            //Stop all audio if something is still playing
            if (GameObject.Find("RightAnswerAudio").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("RightAnswerAudio").GetComponent<AudioSource>().Stop();
            }
            //Stop all audio if something is still playing
            if (GameObject.Find("WrongAnswerAudio").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("WrongAnswerAudio").GetComponent<AudioSource>().Stop();
            }


            if (BoxName == "BoxA" && IsBoxA == true)
            {
                GameObject.Find("RightAnswerAudio").GetComponent<AudioSource>().Play(); //dragging right answer SOUND
                if (IsImageSortDrag == true)
                {
                    // The BoxItemTotal counts live on the item's parent, or on the wrapper's
                    // parent for input fields.
                    transform.parent.GetComponent<BoxItemTotal>().AnsweredDragBoxA++;
                }
                else { ParentOfInput.transform.parent.GetComponent<BoxItemTotal>().AnsweredDragBoxA++; }
                GameObject.Find("QuizRightAnswerAnim").GetComponent<Animation>().Play("QuizRightAnim"); //ANIMATION
            }

            else if (BoxName == "BoxB" && IsBoxB == true)
            {
                if (IsImageSortDrag == true)
                {
                    transform.parent.GetComponent<BoxItemTotal>().AnsweredDragBoxB++;
                }
                else { ParentOfInput.transform.parent.GetComponent<BoxItemTotal>().AnsweredDragBoxB++; }

                GameObject.Find("RightAnswerAudio").GetComponent<AudioSource>().Play(); //dragging right answer SOUND
                GameObject.Find("QuizRightAnswerAnim").GetComponent<Animation>().Play("QuizRightAnim"); //ANIMATION
            }
            else
            {
                GameObject.Find("WrongAnswerAudio").GetComponent<AudioSource>().Play(); //dragging wrong answer SOUND
                GameObject.Find("QuizWrongAnswerAnim").GetComponent<Animation>().Play("QuizWrongAnim"); //ANIMATION
            }


            //Counting Draggable to interact against Current Checker Answer amount algorithm referenced from Quiz Manager.cs and Quiz.cs
            if (IsImageSortDrag == true)
            {
                transform.parent.GetComponent<BoxItemTotal>().TotalDraggedAnswer++;
                // Once the object is deactivated it gets no more drag events; AllowToDrag is also
                // cleared below.
                gameObject.SetActive(false);
                transform.GetChild(0).GetComponent<Image>().enabled = false;
            }
            else
            {
                ParentOfInput.transform.parent.GetComponent<BoxItemTotal>().TotalDraggedAnswer++;
                ParentOfInput.gameObject.SetActive(false);
            }
            AllowToDrag = false;

        }

        //distinguishes if he is not dragged inside the collider box2d
        else
        {
            //Referenced from Quiz.cs
            //The drag goes back to its original position
            if (IsImageSortDrag == true)
            {
                transform.position = OriginalPosition.position;
            }
            else
            {
                ParentOfInput.transform.position = OriginalPosition.position;
            }
        }
    }
    /// <summary>
    /// Stay rather than Enter, so the flags follow whichever box the item is touching most recently
    /// while it overlaps both.
    /// </summary>
    void OnTriggerStay2D(Collider2D Other) //Box2d is being used in this process:3
    {
        if (Other.gameObject.name == ("BoxA"))
        {
            IsOnBox = true;
            IsBoxA = true;
            IsBoxB = false;
            Debug.Log("underboxname");
        }

        else if (Other.gameObject.name == ("BoxB"))
        {
            IsOnBox = true;
            IsBoxA = false;
            IsBoxB = true;
            Debug.Log("underboxname");
        }
    }

    void OnTriggerExit2D(Collider2D Other) //Box2d is being used in this process:3
    {
        // Leaving either box clears all flags, even if the item still touches the other box, until
        // the next Stay event sets them again.
        if (Other.gameObject.name == ("BoxA"))
        {
            IsOnBox = false;
            IsBoxA = false;
            IsBoxB = false;
            Debug.Log("underboxname");
        }

        else if (Other.gameObject.name == ("BoxB"))
        {
            IsOnBox = false;
            IsBoxA = false;
            IsBoxB = false;
            Debug.Log("underboxname");
        }
    }

    /// <summary>
    /// Hides the overlay by name, presumably called from outside this class such as an animation
    /// event, since nothing here calls it.
    /// </summary>
    public void CloseBlockAnswerImage()
    {
        GameObject.Find("AnswerAnimationBlock").GetComponent<Image>().enabled = false;
    }
}
