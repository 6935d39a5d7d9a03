/*
 * Cycles one answer option through three marked states on each click and keeps the right and wrong
 * tallies on the grandparent's QuizRightAnswerTotal in step. QuizButtonNumber, from 1 to 4, picks
 * which scene objects are edited: those found by name with that number as suffix. They are
 * recolored and given a tick, cross or bin sprite. QuestionSwitchCounter holds the state: 1 is
 * right, 2 is wrong, and 3 is cleared and at once reset to 0, so the next click starts at right
 * again. SelectImageAsset also calls OnMouseDown directly, to drive an option into the right
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuizButtonAction : MonoBehaviour {

    /// <summary>
    /// Chooses the branch and the name suffix of the edited objects. Values other than 1 to 4 make
    /// a click do nothing.
    /// </summary>
    public int QuizButtonNumber;

    /// <summary>
    /// Public so SelectImageAsset can read and reset it. When only this method changes it, it is 0,
    /// 1 or 2 between clicks.
    /// </summary>
    public int QuestionSwitchCounter;

    /// <summary>
    /// Sprites put on the sign image for the wrong, right and cleared states.
    /// </summary>
    public Sprite Wrong;
    public Sprite True;
    public Sprite DeleteBin;

    /// <summary>
    /// Unity calls this on a click over this object's collider, and other scripts call it directly.
    /// Each branch increments the counter once and then tests 1, 2 and 3, so only one test matches
    /// per call.
    /// </summary>
    public void OnMouseDown() {

        //BoxA******************************************
        if (QuizButtonNumber == 1)
        {

			// Trace from 0: the first click adds one right answer. The second turns it wrong
			// (right minus 1, wrong plus 1). The third removes the wrong count and resets, leaving
			// both tallies as they were before the first click.
			QuestionSwitchCounter = QuestionSwitchCounter + 1;

            if (QuestionSwitchCounter == 1)
            {
                // GameObject.Find searches only active objects by global name. If several objects
                // share a name, just one of them is changed. Green marks the right state.
                GameObject.Find("ButtonAction1").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("Option1").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("QuizButtonSing1").GetComponent<Image>().sprite = True;
                // Resizes the sign to the new sprite's own pixel size, so each of the three
                // sprites shows at its natural size.
                GameObject.Find("QuizButtonSing1").GetComponent<Image>().SetNativeSize();
                // The tallies live two levels up, on this object's grandparent, so the button must
                // stay nested exactly there.
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer + 1;
            }

            if (QuestionSwitchCounter == 2)
            {
                // Red marks the wrong state.
                GameObject.Find("ButtonAction1").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("Option1").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("QuizButtonSing1").GetComponent<Image>().sprite = Wrong;
                GameObject.Find("QuizButtonSing1").GetComponent<Image>().SetNativeSize();
                GameObject CanvasRightWrongAnswer = transform.parent.gameObject.transform.parent.gameObject;
                // Moving from right to wrong shifts one count across, so each marked option still
                // adds exactly one to the two tallies together.
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer - 1;
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer + 1;

            }
            if (QuestionSwitchCounter == 3)
            {
                // Grey with the bin sprite marks an unmarked, cleared option.
                GameObject.Find("ButtonAction1").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Option1").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("QuizButtonSing1").GetComponent<Image>().sprite = DeleteBin;
                GameObject.Find("QuizButtonSing1").GetComponent<Image>().SetNativeSize();
                // Undoes the wrong count from the previous click, so a cleared option adds to
                // neither tally.
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer - 1;
                // Back to 0, so the next click begins the cycle at right again.
                QuestionSwitchCounter = 0;
            }
            
            

        }

        //BoxB******************************************
        if (QuizButtonNumber == 2)
        {

			// Same three-state cycle as option 1, acting on ButtonAction2, Option2 and
			// QuizButtonSing2.
			QuestionSwitchCounter = QuestionSwitchCounter + 1;

            if (QuestionSwitchCounter == 1)
            {
                GameObject.Find("ButtonAction2").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("Option2").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("QuizButtonSing2").GetComponent<Image>().sprite = True;
                GameObject.Find("QuizButtonSing2").GetComponent<Image>().SetNativeSize();
                // Same grandparent tally as option 1, so all four options share one pair of
                // counts.
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer + 1;
            }

            if (QuestionSwitchCounter == 2)
            {
                GameObject.Find("ButtonAction2").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("Option2").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("QuizButtonSing2").GetComponent<Image>().sprite = Wrong;
                GameObject.Find("QuizButtonSing2").GetComponent<Image>().SetNativeSize();
                GameObject CanvasRightWrongAnswer = transform.parent.gameObject.transform.parent.gameObject;
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer - 1;
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer + 1;

            }
            if (QuestionSwitchCounter == 3)
            {
                GameObject.Find("ButtonAction2").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Option2").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("QuizButtonSing2").GetComponent<Image>().sprite = DeleteBin;
                GameObject.Find("QuizButtonSing2").GetComponent<Image>().SetNativeSize();
                // Removes the wrong count added on the previous click.
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer - 1;
                QuestionSwitchCounter = 0;
            }


        }

        //BoxC******************************************
        if (QuizButtonNumber == 3)
        {

			// Same cycle for option 3, on the objects suffixed 3.
			QuestionSwitchCounter = QuestionSwitchCounter + 1;

            if (QuestionSwitchCounter == 1)
            {
                GameObject.Find("ButtonAction3").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("Option3").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("QuizButtonSing3").GetComponent<Image>().sprite = True;
                GameObject.Find("QuizButtonSing3").GetComponent<Image>().SetNativeSize();
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer + 1;
            }

            if (QuestionSwitchCounter == 2)
            {
                GameObject.Find("ButtonAction3").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("Option3").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("QuizButtonSing3").GetComponent<Image>().sprite = Wrong;
                GameObject.Find("QuizButtonSing3").GetComponent<Image>().SetNativeSize();
                GameObject CanvasRightWrongAnswer = transform.parent.gameObject.transform.parent.gameObject;
                // Right to wrong: one count moves from the right tally to the wrong tally.
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer - 1;
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer + 1;

            }
            if (QuestionSwitchCounter == 3)
            {
                GameObject.Find("ButtonAction3").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Option3").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("QuizButtonSing3").GetComponent<Image>().sprite = DeleteBin;
                GameObject.Find("QuizButtonSing3").GetComponent<Image>().SetNativeSize();
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer - 1;
                // Reset, so the next click marks option 3 right again.
                QuestionSwitchCounter = 0;
            }


        }

        //BoxD******************************************
        if (QuizButtonNumber == 4)
        {

			// Same cycle for option 4, on the objects suffixed 4.
			QuestionSwitchCounter = QuestionSwitchCounter + 1;

            if (QuestionSwitchCounter == 1)
            {
                GameObject.Find("ButtonAction4").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("Option4").GetComponent<Image>().color = new Color32(0, 195, 4, 255);
                GameObject.Find("QuizButtonSing4").GetComponent<Image>().sprite = True;
                GameObject.Find("QuizButtonSing4").GetComponent<Image>().SetNativeSize();
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer + 1;
            }

            if (QuestionSwitchCounter == 2)
            {
                GameObject.Find("ButtonAction4").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("Option4").GetComponent<Image>().color = new Color32(255, 0, 25, 255);
                GameObject.Find("QuizButtonSing4").GetComponent<Image>().sprite = Wrong;
                GameObject.Find("QuizButtonSing4").GetComponent<Image>().SetNativeSize();
                GameObject CanvasRightWrongAnswer = transform.parent.gameObject.transform.parent.gameObject;
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer - 1;
                // One count moves from right to wrong, as in the other options.
                CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = CanvasRightWrongAnswer.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer + 1;

            }
            if (QuestionSwitchCounter == 3)
            {
                GameObject.Find("ButtonAction4").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Option4").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("QuizButtonSing4").GetComponent<Image>().sprite = DeleteBin;
                GameObject.Find("QuizButtonSing4").GetComponent<Image>().SetNativeSize();
                transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = transform.parent.gameObject.transform.parent.gameObject.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer - 1;
                // Reset, so the next click starts at right.
                QuestionSwitchCounter = 0;
            }


        }


    }//END onMOuseDown
}
