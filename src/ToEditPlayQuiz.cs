/*
 * Switches every quiz listed in QuizProperty.Quizzes from play mode into edit mode. EditQuiz picks
 * a branch by each quiz's tag and unlocks the question input. It re-enables the answer or sort
 * items and rebuilds each action button's colour, sprite and switch counter from the stored answer
 * status or box name. After the branch, it switches the record button in that quiz's audio holder
 * to edit mode, leaves playback on when a recording exists, and marks the quiz editable. All
 * children are reached by fixed index, so the quiz prefabs must keep this exact child order.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToEditPlayQuiz : MonoBehaviour
{

    public GameObject CloseQuizButton;
    public GameObject MakeQuizButton;


    /// <summary>
    /// Holds the audio holder of the quiz being processed; it is set inside the tag branch and read
    /// after the branches.
    /// </summary>
    GameObject QuestinAudioHolder;

    /// <summary>
    /// Marker sprites: Wrong, True and DeleteBin stand for multiple choice statuses, and LetterA,
    /// LetterB and DeleteBin stand for sort box assignments.
    /// </summary>
    public Sprite Wrong;
    public Sprite True;
    public Sprite LetterA;
    public Sprite LetterB;
    public Sprite DeleteBin;

    /// <summary>
    /// Each quiz is handled on its own, with no state carried between quizzes except
    /// QuestinAudioHolder; the tag on the quiz GameObject chooses the branch.
    /// </summary>
    public void EditQuiz()
    {
        // NumberOfQuiz is read once when the loop starts, but the array is fetched again for each
        // quiz through a fresh GameObject.Find.
        for (int Quiz = 0, NumberOfQuiz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes.Length; Quiz < NumberOfQuiz; Quiz++)
        {
            GameObject TheQuizz = GameObject.Find("Quizzes").GetComponent<QuizProperty>().Quizzes[Quiz];
            /*==========================================Main Question=========================*/
            TheQuizz.transform.GetChild(1).gameObject.GetComponent<InputField>().interactable = true;
            /*==========================================Choice Answers=========================*/
            if (TheQuizz.tag == "ImageMultiQuiz")
            {
                // Children 2 to 5 are the four answer options, which come after child 1, the
                // question InputField.
                for (int ChoiceAnswers = 2; ChoiceAnswers < 6; ChoiceAnswers++)
                {
                    GameObject Answer = TheQuizz.transform.GetChild(ChoiceAnswers).gameObject;
                    Answer.SetActive(true);

                    // Child 1 of each answer is its action button; its colour, icon and counter
                    // are restored below.
                    GameObject AnswerActionButton = Answer.transform.GetChild(1).gameObject;
                    AnswerActionButton.SetActive(true);
                    // The play-mode AnswerQuestion component is turned off and ImageAssetMenuOpen
                    // is turned on, but AnswerQuestion's AnswerStatus is still read below.
                    Answer.GetComponent<AnswerQuestion>().enabled = false;
                    Answer.GetComponent<ImageAssetMenuOpen>().enabled = true;
                    // Status maps to counter and colour: Wrong gives 2 and red, Right gives 1 and
                    // green, Null gives 0 and grey. Any other status leaves the button's look and
                    // counter as they were.
                    if (Answer.GetComponent<AnswerQuestion>().AnswerStatus == "Wrong")
                    {
                        Answer.GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                        AnswerActionButton.GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                        AnswerActionButton.transform.GetChild(0).GetComponent<Image>().sprite = Wrong;
                        AnswerActionButton.GetComponent<QuizButtonAction>().QuestionSwitchCounter = 2;
                    }
                    else if (Answer.GetComponent<AnswerQuestion>().AnswerStatus == "Right")
                    {
                        Answer.GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                        AnswerActionButton.GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                        AnswerActionButton.transform.GetChild(0).GetComponent<Image>().sprite = True;
                        AnswerActionButton.GetComponent<QuizButtonAction>().QuestionSwitchCounter = 1;
                    }
                    else if (Answer.GetComponent<AnswerQuestion>().AnswerStatus == "Null")
                    {
                        Answer.GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                        AnswerActionButton.GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                        AnswerActionButton.transform.GetChild(0).GetComponent<Image>().sprite = DeleteBin;
                        AnswerActionButton.GetComponent<QuizButtonAction>().QuestionSwitchCounter = 0;
                    }
                }

                

                // Multiple choice quizzes keep their audio holder at child 6.
                QuestinAudioHolder = TheQuizz.transform.GetChild(6).gameObject;
            }
            else if (TheQuizz.tag == "TextMultiQuiz")
            {
                // Uses the same status mapping as the image branch, except that ImageAssetMenuOpen
                // is not touched; instead, each answer's text field at child 0 is unlocked.
                for (int ChoiceAnswers = 2; ChoiceAnswers < 6; ChoiceAnswers++)
                {
                    GameObject Answer = TheQuizz.transform.GetChild(ChoiceAnswers).gameObject;
                    Answer.SetActive(true);

                    GameObject AnswerActionButton = Answer.transform.GetChild(1).gameObject;
                    AnswerActionButton.SetActive(true);
                    Answer.GetComponent<AnswerQuestion>().enabled = false;
                    Answer.transform.GetChild(0).gameObject.GetComponent<InputField>().interactable = true;

                    if (Answer.GetComponent<AnswerQuestion>().AnswerStatus == "Wrong")
                    {
                        Answer.GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                        AnswerActionButton.GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                        AnswerActionButton.transform.GetChild(0).GetComponent<Image>().sprite = Wrong;
                        AnswerActionButton.GetComponent<QuizButtonAction>().QuestionSwitchCounter = 2;
                    }
                    else if (Answer.GetComponent<AnswerQuestion>().AnswerStatus == "Right")
                    {
                        Answer.GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                        AnswerActionButton.GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                        AnswerActionButton.transform.GetChild(0).GetComponent<Image>().sprite = True;
                        AnswerActionButton.GetComponent<QuizButtonAction>().QuestionSwitchCounter = 1;
                    }
                    else if (Answer.GetComponent<AnswerQuestion>().AnswerStatus == "Null")
                    {
                        Answer.GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                        AnswerActionButton.GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                        AnswerActionButton.transform.GetChild(0).GetComponent<Image>().sprite = DeleteBin;
                        AnswerActionButton.GetComponent<QuizButtonAction>().QuestionSwitchCounter = 0;
                    }
                }

                // Text quizzes also keep their audio holder at child 6.
                QuestinAudioHolder = TheQuizz.transform.GetChild(6).gameObject;
            }
            else if (TheQuizz.tag == "SortImageQuiz")
            {
                TheQuizz.transform.GetChild(1).GetComponent<InputField>().interactable = true;
                /*==========================================Sorting Drage Item=========================*/
                int u = 0;
                // Children 4 to 8 are the five drag items. Counter u sends each one to the
                // matching spot under child 10, so child 4 goes to spot 0 and child 8 to spot 4.
                for (int DragItems = 4; DragItems < 9; DragItems++)
                {
                    GameObject SortItem = TheQuizz.transform.GetChild(DragItems).gameObject;
                    SortItem.SetActive(true);
                    SortItem.GetComponent<Button>().enabled = true;
                    // In edit mode, dragging is off and the item's Button is on.
                    SortItem.GetComponent<SortQuizDrag>().AllowToDrag = false;
                    SortItem.transform.GetChild(1).gameObject.SetActive(true);
                    GameObject DragToItemButton = SortItem.transform.GetChild(1).gameObject;
                    DragToItemButton.SetActive(true);
                    // BoxName chooses the marker: BoxA gives counter 1 and LetterA, BoxB gives 2
                    // and LetterB, and an empty name gives 0 and the bin. Reassigning BoxName
                    // keeps the same value.
                    if (DragToItemButton.GetComponent<SortQuizAnswerActionButton>().BoxName == "BoxA")
                    {
                        DragToItemButton.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 1;
                        DragToItemButton.GetComponent<SortQuizAnswerActionButton>().BoxName = "BoxA";
                        DragToItemButton.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                        DragToItemButton.transform.GetChild(0).GetComponent<Image>().sprite = LetterA;
                    }
                    else if (DragToItemButton.GetComponent<SortQuizAnswerActionButton>().BoxName == "BoxB")
                    {
                        DragToItemButton.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 2;
                        DragToItemButton.GetComponent<SortQuizAnswerActionButton>().BoxName = "BoxB";
                        DragToItemButton.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                        DragToItemButton.transform.GetChild(0).GetComponent<Image>().sprite = LetterB;
                    }
                    else if (DragToItemButton.GetComponent<SortQuizAnswerActionButton>().BoxName == "")
                    {
                        UnityEngine.Debug.Log("pin");
                        // Only the unassigned case recolours the item itself; the assigned cases
                        // recolour the action button instead.
                        SortItem.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                        DragToItemButton.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 0;
                        DragToItemButton.GetComponent<SortQuizAnswerActionButton>().BoxName = "";
                        DragToItemButton.transform.GetChild(0).GetComponent<Image>().sprite = DeleteBin;
                    }
                    // Resizes the marker image to the pixel size of whichever sprite was just
                    // assigned.
                    DragToItemButton.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

                    GameObject SpotsCho = TheQuizz.transform.GetChild(10).gameObject.transform.GetChild(u).gameObject;
                    // The item takes the spot's world position, so its parent's layout does not
                    // shift it.
                    SortItem.transform.position = SpotsCho.transform.position;
                    u++;
                    SortItem.transform.GetChild(0).GetComponent<Image>().enabled = true;
                }
                /*==========================================Sorting Drop Item=========================*/
                for (int DropItems = 2; DropItems < 4; DropItems++)
                {
                    // Children 2 and 3 are the two drop boxes; each box's label field is unlocked
                    // and its child 1 is shown.
                    GameObject SortItem = TheQuizz.transform.GetChild(DropItems).gameObject;
                    SortItem.transform.GetChild(0).GetComponent<InputField>().interactable = true;
                    SortItem.transform.GetChild(1).gameObject.SetActive(true);

                }

                // Sort quizzes keep their audio holder at child 9 rather than child 6.
                QuestinAudioHolder = TheQuizz.transform.GetChild(9).gameObject;
            }

            /*==========================================Audio Question=========================*/
            GameObject RecordAudioButton = QuestinAudioHolder.transform.GetChild(1).gameObject;
            // PlayRecord is set only when a recording exists; otherwise it keeps its previous
            // value.
            if (RecordAudioButton.GetComponent<RecordQuizButton>().IsThereAudioRecorded)
            {
                RecordAudioButton.GetComponent<RecordQuizButton>().PlayRecord = true;
                UnityEngine.Debug.Log("there audio");
            }
            UnityEngine.Debug.Log("no audio");
            // The record button's image is shown whether or not any audio exists.
            RecordAudioButton.GetComponent<Image>().enabled = true;

            RecordAudioButton.GetComponent<RecordQuizButton>().IsEditMood = true;
            RecordAudioButton.GetComponent<RecordQuizButton>().IsPlayMood = false;
            /*==========================================Mood Arrangements=========================*/
            TheQuizz.GetComponent<ToEditPerQuiz>().IsEditable = true;
        }
    }
}
