using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Editor button that cycles between a delete-bin state and a letter-assigned state and tags its
/// parent as the box the fishing net must match.
/// </summary>
public class LinkWordActionButton : MonoBehaviour
{
    //This help us determine which button opration is active (since there are 6).
    public int QuizButtonNumber;

    //This counter is used to cycle through answer letters on the activated operator button.
    public int QuestionSwitchCounter;

    //This is used for visual cue of what is happening on the screen (assign or unassign the letter or the delete bin).
    public Sprite LetterAssignedToIt;
    public Sprite DeleteBin;

    //This is to allow us to know what is the sum answering box that we are going to link with our fish net.
    public string BoxName;

    public void Start()
    {
    }

    public void OnMouseDown()
    {
        //Chosing the option selected for operator select button 1 out 6.

        if (QuizButtonNumber == 1)
        {
            //Keeping track of the total options clicked.
            QuestionSwitchCounter++;

            //Getting the objects that we are playing with.
            GameObject ButtonCurrentObject = gameObject.transform.parent.gameObject;
            // Never read afterwards; it only assumes the button sits three levels deep in the
            // hierarchy.
            GameObject OptionsParent = ButtonCurrentObject.transform.parent.gameObject.transform.parent.gameObject;

            //Checking which order have we clicked on.
            if (QuestionSwitchCounter == 1)
            {//Order 1 is clicked.

                //Check the current sprite on the button image, if it is empty or not.
                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {//If it is empty we just change it to visible, to be Only visible when we have letters.
                    // Alpha 255 shows the backing; the else case sets alpha 0 to hide it when the
                    // child already has a sprite.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {//If the sprite is full, we hide to be hidden all the time when at the first click.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                //This is to reset the button for the next time we want to clik on the button.
                GameObject.Find("ButtonAction1Quiz4").GetComponent<Image>().color = new Color32(123, 122, 122, 255);

                //This is to put the delete bin on the button.
                GameObject.Find("Quiz4ButtonSing1").GetComponent<Image>().sprite = DeleteBin;

                //This makes sure that the answer letter licked on before cannot be any letter cause we want to delete it.
                BoxName = "Untagged";
            }
            else if (QuestionSwitchCounter == 2)
            {//if we clicked on the first option again. we jump to Order 1 then deactivate.

                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction1Quiz4").GetComponent<Image>().color = new Color32(243, 243, 243, 255);

                GameObject.Find("Quiz4ButtonSing1").GetComponent<Image>().sprite = LetterAssignedToIt;

                // Button 1 maps to BoxA, 2 to BoxD, 3 to BoxC, 4 to BoxB and 5 to BoxE; the
                // mapping is not in numeric order, so keep it matched to the scene.
                BoxName = "BoxA";
                // Reset to 0 so the next tap lands on state 1 again, giving a two-step cycle.
                QuestionSwitchCounter = 0;
            }

            GameObject.Find("Quiz4ButtonSing1").GetComponent<Image>().SetNativeSize();

            //This two goes together where when we hol in on any box, we trigger fish net.
            ButtonCurrentObject.tag = BoxName;
        }

        //Chosing the option selected for operator select button 2 out 6.

        if (QuizButtonNumber == 2)
        {
            //Keeping track of the total options clicked.
            QuestionSwitchCounter++;

            //Getting the objects that we are playing with.
            GameObject ButtonCurrentObject = gameObject.transform.parent.gameObject;
            GameObject OptionsParent = ButtonCurrentObject.transform.parent.gameObject.transform.parent.gameObject;

            //Checking which order have we clicked on.
            if (QuestionSwitchCounter == 1)
            {//Order 1 is clicked.

                //Check the current sprite on the button image, if it is empty or not.
                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {//If it is empty we just change it to visible, to be Only visible when we have letters.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {//If the sprite is full, we hide to be hidden all the time when at the first click.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                //This is to reset the button for the next time we want to clik on the button.
                GameObject.Find("ButtonAction2Quiz4").GetComponent<Image>().color = new Color32(123, 122, 122, 255);

                //This is to put the delete bin on the button.
                GameObject.Find("Quiz4ButtonSing2").GetComponent<Image>().sprite = DeleteBin;

                //This makes sure that the answer letter licked on before cannot be any letter cause we want to delete it.
                BoxName = "Untagged";
            }
            else if (QuestionSwitchCounter == 2)
            {//if we clicked on the first option again. we jump to Order 1 then deactivate.

                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction2Quiz4").GetComponent<Image>().color = new Color32(243, 243, 243, 255);

                GameObject.Find("Quiz4ButtonSing2").GetComponent<Image>().sprite = LetterAssignedToIt;

                // Button 2 sets BoxD, not BoxB.
                BoxName = "BoxD";
                QuestionSwitchCounter = 0;
            }

            GameObject.Find("Quiz4ButtonSing2").GetComponent<Image>().SetNativeSize();

            //This two goes together where when we hol in on any box, we trigger fish net.
            ButtonCurrentObject.tag = BoxName;
        }

        //Chosing the option selected for operator select button 3 out 6.

        if (QuizButtonNumber == 3)
        {
            //Keeping track of the total options clicked.
            QuestionSwitchCounter++;

            //Getting the objects that we are playing with.
            GameObject ButtonCurrentObject = gameObject.transform.parent.gameObject;
            GameObject OptionsParent = ButtonCurrentObject.transform.parent.gameObject.transform.parent.gameObject;

            //Checking which order have we clicked on.
            if (QuestionSwitchCounter == 1)
            {//Order 1 is clicked.

                //Check the current sprite on the button image, if it is empty or not.
                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {//If it is empty we just change it to visible, to be Only visible when we have letters.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {//If the sprite is full, we hide to be hidden all the time when at the first click.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                //This is to reset the button for the next time we want to clik on the button.
                GameObject.Find("ButtonAction3Quiz4").GetComponent<Image>().color = new Color32(123, 122, 122, 255);

                //This is to put the delete bin on the button.
                GameObject.Find("Quiz4ButtonSing3").GetComponent<Image>().sprite = DeleteBin;

                //This makes sure that the answer letter licked on before cannot be any letter cause we want to delete it.
                BoxName = "Untagged";
            }
            else if (QuestionSwitchCounter == 2)
            {//if we clicked on the first option again. we jump to Order 1 then deactivate.

                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction3Quiz4").GetComponent<Image>().color = new Color32(243, 243, 243, 255);

                GameObject.Find("Quiz4ButtonSing3").GetComponent<Image>().sprite = LetterAssignedToIt;

                BoxName = "BoxC";
                QuestionSwitchCounter = 0;
            }

            GameObject.Find("Quiz4ButtonSing3").GetComponent<Image>().SetNativeSize();

            //This two goes together where when we hol in on any box, we trigger fish net.
            ButtonCurrentObject.tag = BoxName;
        }

        //Chosing the option selected for operator select button 4 out 6.

        if (QuizButtonNumber == 4)
        {
            //Keeping track of the total options clicked.
            QuestionSwitchCounter++;

            //Getting the objects that we are playing with.
            GameObject ButtonCurrentObject = gameObject.transform.parent.gameObject;
            GameObject OptionsParent = ButtonCurrentObject.transform.parent.gameObject.transform.parent.gameObject;

            //Checking which order have we clicked on.
            if (QuestionSwitchCounter == 1)
            {//Order 1 is clicked.

                //Check the current sprite on the button image, if it is empty or not.
                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {//If it is empty we just change it to visible, to be Only visible when we have letters.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {//If the sprite is full, we hide to be hidden all the time when at the first click.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                //This is to reset the button for the next time we want to clik on the button.
                GameObject.Find("ButtonAction4Quiz4").GetComponent<Image>().color = new Color32(123, 122, 122, 255);

                //This is to put the delete bin on the button.
                GameObject.Find("Quiz4ButtonSing4").GetComponent<Image>().sprite = DeleteBin;

                //This makes sure that the answer letter licked on before cannot be any letter cause we want to delete it.
                BoxName = "Untagged";
            }
            else if (QuestionSwitchCounter == 2)
            {//if we clicked on the first option again. we jump to Order 1 then deactivate.

                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction4Quiz4").GetComponent<Image>().color = new Color32(243, 243, 243, 255);

                GameObject.Find("Quiz4ButtonSing4").GetComponent<Image>().sprite = LetterAssignedToIt;

                // Button 4 sets BoxB.
                BoxName = "BoxB";
                QuestionSwitchCounter = 0;
            }

            GameObject.Find("Quiz4ButtonSing4").GetComponent<Image>().SetNativeSize();

            //This two goes together where when we hol in on any box, we trigger fish net.
            ButtonCurrentObject.tag = BoxName;
        }

        //Chosing the option selected for operator select button 5 out 6.

        if (QuizButtonNumber == 5)
        {
            //Keeping track of the total options clicked.
            QuestionSwitchCounter++;

            //Getting the objects that we are playing with.
            GameObject ButtonCurrentObject = gameObject.transform.parent.gameObject;
            GameObject OptionsParent = ButtonCurrentObject.transform.parent.gameObject.transform.parent.gameObject;

            //Checking which order have we clicked on.
            if (QuestionSwitchCounter == 1)
            {//Order 1 is clicked.

                //Check the current sprite on the button image, if it is empty or not.
                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {//If it is empty we just change it to visible, to be Only visible when we have letters.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {//If the sprite is full, we hide to be hidden all the time when at the first click.
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                //This is to reset the button for the next time we want to clik on the button.
                GameObject.Find("ButtonAction5Quiz4").GetComponent<Image>().color = new Color32(123, 122, 122, 255);

                //This is to put the delete bin on the button.
                GameObject.Find("Quiz4ButtonSing5").GetComponent<Image>().sprite = DeleteBin;

                //This makes sure that the answer letter licked on before cannot be any letter cause we want to delete it.
                BoxName = "Untagged";
            }
            else if (QuestionSwitchCounter == 2)
            {//if we clicked on the first option again. we jump to Order 1 then deactivate.

                if (ButtonCurrentObject.transform.GetChild(0).GetComponent<Image>().sprite == null)
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 255);
                }
                else
                {
                    ButtonCurrentObject.GetComponent<Image>().color = new Color32(243, 243, 243, 0);
                }

                GameObject.Find("ButtonAction5Quiz4").GetComponent<Image>().color = new Color32(243, 243, 243, 255);

                GameObject.Find("Quiz4ButtonSing5").GetComponent<Image>().sprite = LetterAssignedToIt;

                // No branch handles QuizButtonNumber 6 or any value outside 1 to 5; those buttons
                // do nothing.
                BoxName = "BoxE";
                QuestionSwitchCounter = 0;
            }

            GameObject.Find("Quiz4ButtonSing5").GetComponent<Image>().SetNativeSize();

            //This two goes together where when we hol in on any box, we trigger fish net.
            ButtonCurrentObject.tag = BoxName;
        }
    }
}
