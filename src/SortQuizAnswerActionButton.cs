using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Authoring button that cycles one answer item through box A, box B and removal, keeping the
/// parent canvas BoxItemTotal counts in step with the item's BoxName.
/// </summary>
public class SortQuizAnswerActionButton : MonoBehaviour
{
    /// <summary>
    /// Only values 1 to 5 do anything; any other value makes a click change nothing, since each
    /// branch below is guarded by its own number.
    /// </summary>
    public int QuizButtonNumber; //MAke exact number between 1-5
    /// <summary>
    /// Holds the click state: 0 means no box, 1 box A, 2 box B. It must start at 0, because the
    /// first click adds to BoxATotalItem and a later step subtracts from it.
    /// </summary>
    public int QuestionSwitchCounter; //Declare Temporary number, final variable is 0
    public Sprite LetterA; //Will be Placed in Action 1 button 
    public Sprite LetterB; //Will be Placed in Action 1 button 
    public Sprite DeleteBin; //Will be Placed in Action 2 button 
    public string BoxName;
    void Start()
    {
    
    }

    void Update()
    {
      
    }

        /// <summary>
        /// Each click moves one step through the cycle A, B, removal and back. For example, three
        /// clicks give BoxATotalItem +1 -1 and BoxBTotalItem +1 -1, so both counts end where they
        /// began.
        /// </summary>
        public void OnMouseDown()
    {
        //Code referenced from Quiz.cs section 14/02/2020
        //except this one is for 2D, and have a change value based on GetComponent<Image>();
        //referenced from 25/02/2020

        //Add +1 number in tempral questionswitchcounter
        //code for quiz Switching answer between answer -> letterA -> letterB -> eachother; multiple time use
        if (QuizButtonNumber == 1)
        {
            // Incremented before the checks so that exactly one of the three state blocks runs on
            // each click.
            QuestionSwitchCounter ++; //Referenced from public int QuizButtonNumber and public int QuestionSwitchCounter

            // Assumes the hierarchy is button, then item parent, then question canvas; the canvas
            // two levels up must carry BoxItemTotal.
            GameObject ButtonParent = gameObject.transform.parent.gameObject;
            GameObject QuestionCanvasGameobject = ButtonParent.transform.parent.gameObject;

            if (QuestionSwitchCounter == 1)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    // An item with no picture in its first child stays opaque; an item with a
                    // picture gets a transparent background so the picture shows through.
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                // Looked up by scene name, so the name must be unique; Find returns only one
                // object and cannot tell apart items that share a name.
                GameObject.Find("ButtonAction1Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing1").GetComponent<Image>().sprite = LetterA;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem++;

                // SortQuizDrag compares against this exact string, so "BoxA" and "BoxB" must stay
                // identical across both classes.
                BoxName = "BoxA";
            }

            // Moving from A to B must undo the earlier A increment, so the two totals together
            // still count each item once.
            if (QuestionSwitchCounter == 2)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction1Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing1").GetComponent<Image>().sprite = LetterB;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem--;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem++;

                BoxName = "BoxB";
            }

            // The removal step subtracts only from B because this state is reached only from state
            // 2.
            if (QuestionSwitchCounter == 3)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                // The grey tint marks the removal state; the other two states use the light
                // colour.
                GameObject.Find("ButtonAction1Quiz3").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Quiz3ButtonSing1").GetComponent<Image>().sprite = DeleteBin;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem--;

                // An empty BoxName means the item belongs to no box, so a drop on any box counts
                // as wrong.
                BoxName = "";

                // Resetting here makes the next click land on state 1 again instead of passing 3
                // with no match.
                QuestionSwitchCounter = 0; //Reset to 0
            }
            //Make the image that do changeable is on native size
            GameObject.Find("Quiz3ButtonSing1").GetComponent<Image>().SetNativeSize();
        }  

        //code for quiz Switching answer between answer -> letterA -> letterB -> eachother; multiple time use
        if (QuizButtonNumber == 2)
        {
            // Same cycle as button 1, but it drives the objects numbered 2.
            QuestionSwitchCounter++; //Referenced from public int QuizButtonNumber and public int QuestionSwitchCounter

            GameObject ButtonParent = gameObject.transform.parent.gameObject;
            GameObject QuestionCanvasGameobject = ButtonParent.transform.parent.gameObject;

            if (QuestionSwitchCounter == 1)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                    Debug.Log("image");
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                    Debug.Log("there image");
                }

                GameObject.Find("ButtonAction2Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing2").GetComponent<Image>().sprite = LetterA;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem++;

                BoxName = "BoxA";
            }

            if (QuestionSwitchCounter == 2)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction2Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing2").GetComponent<Image>().sprite = LetterB;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem--;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem++;

                BoxName = "BoxB";
            }

            if (QuestionSwitchCounter == 3)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction2Quiz3").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Quiz3ButtonSing2").GetComponent<Image>().sprite = DeleteBin;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem--;

                BoxName = "";

                QuestionSwitchCounter = 0; //Reset to 0
            }
            //Make the image that do changeable is on native size
            GameObject.Find("Quiz3ButtonSing2").GetComponent<Image>().SetNativeSize();
        } 

        //code for quiz Switching answer between answer -> letterA -> letterB -> eachother; multiple time use
        if (QuizButtonNumber == 3)
        {
            // Same cycle, driving the objects numbered 3.
            QuestionSwitchCounter++; //Referenced from public int QuizButtonNumber and public int QuestionSwitchCounter

            GameObject ButtonParent = gameObject.transform.parent.gameObject;
            GameObject QuestionCanvasGameobject = ButtonParent.transform.parent.gameObject;

            if (QuestionSwitchCounter == 1)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction3Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing3").GetComponent<Image>().sprite = LetterA;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem++;

                BoxName = "BoxA";
            }

            if (QuestionSwitchCounter == 2)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction3Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing3").GetComponent<Image>().sprite = LetterB;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem--;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem++;

                BoxName = "BoxB";
            }

            if (QuestionSwitchCounter == 3)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction3Quiz3").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Quiz3ButtonSing3").GetComponent<Image>().sprite = DeleteBin;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem--;

                BoxName = "";

                QuestionSwitchCounter = 0; //Reset to 0
            }
            //Make the image that do changeable is on native size
            GameObject.Find("Quiz3ButtonSing3").GetComponent<Image>().SetNativeSize();
        }

        //code for quiz Switching answer between answer -> letterA -> letterB -> eachother; multiple time use
        if (QuizButtonNumber == 4)
        {
            // Same cycle, driving the objects numbered 4.
            QuestionSwitchCounter++; //Referenced from public int QuizButtonNumber and public int QuestionSwitchCounter

            GameObject ButtonParent = gameObject.transform.parent.gameObject;
            GameObject QuestionCanvasGameobject = ButtonParent.transform.parent.gameObject;

            if (QuestionSwitchCounter == 1)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction4Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing4").GetComponent<Image>().sprite = LetterA;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem++;

                BoxName = "BoxA";
            }

            if (QuestionSwitchCounter == 2)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction4Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing4").GetComponent<Image>().sprite = LetterB;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem--;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem++;

                BoxName = "BoxB";
            }

            if (QuestionSwitchCounter == 3)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction4Quiz3").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Quiz3ButtonSing4").GetComponent<Image>().sprite = DeleteBin;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem--;

                BoxName = "";

                QuestionSwitchCounter = 0; //Reset to 0
            }
            //Make the image that do changeable is on native size
            GameObject.Find("Quiz3ButtonSing4").GetComponent<Image>().SetNativeSize();
        }

        //code for quiz Switching answer between answer -> letterA -> letterB -> eachother; multiple time use
        if (QuizButtonNumber == 5)
        {
            // Same cycle, driving the objects numbered 5.
            QuestionSwitchCounter++; //Referenced from public int QuizButtonNumber and public int QuestionSwitchCounter

            GameObject ButtonParent = gameObject.transform.parent.gameObject;
            GameObject QuestionCanvasGameobject = ButtonParent.transform.parent.gameObject;

            if (QuestionSwitchCounter == 1)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction5Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing5").GetComponent<Image>().sprite = LetterA;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem++;

                BoxName = "BoxA";
            }

            if (QuestionSwitchCounter == 2)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction5Quiz3").GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                GameObject.Find("Quiz3ButtonSing5").GetComponent<Image>().sprite = LetterB;

                //referenced this script to label total BoxA item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxATotalItem--;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem++;

                BoxName = "BoxB";
            }

            if (QuestionSwitchCounter == 3)
            {
                //referenced from Quiz.cs
                if (ButtonParent.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonParent.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }
                GameObject.Find("ButtonAction5Quiz3").GetComponent<Image>().color = new Color32(123, 122, 122, 255);
                GameObject.Find("Quiz3ButtonSing5").GetComponent<Image>().sprite = DeleteBin;

                //referenced this script to label total BoxB item list
                QuestionCanvasGameobject.GetComponent<BoxItemTotal>().BoxBTotalItem--;

                BoxName = "";

                QuestionSwitchCounter = 0; //Reset to 0
            }
            //Make the image that do changeable is on native size
            GameObject.Find("Quiz3ButtonSing5").GetComponent<Image>().SetNativeSize();
        }
    }
}
