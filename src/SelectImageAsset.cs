/*
 * Handles a click on an image in the asset menu. It puts the image's sprite into the quiz box
 * named by the CurrentImageBoxName preference and tags that box with a category-and-name string.
 * It then drives the box's answer button to the right state and closes the menu. The preference
 * holds the box's object name and its quiz kind, separated by '|'. The kind decides whether the
 * answer button is a SortQuizAnswerActionButton or a QuizButtonAction. The category comes from the
 * public flags set on this menu image.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using System;

public class SelectImageAsset : MonoBehaviour
{
    //Answer QuizBox
    private GameObject CurrentQuizBox;
    /// <summary>
    /// The box's first child, which shows the chosen picture and carries the AnswerImageName tag.
    /// </summary>
    private GameObject CurrentImageQuizBox;

    //AssetMenu
    public GameObject ImageAssetMenu;

    //AssetLetterSelector
    public bool Transportation;
    public bool Animals;
    public bool People;
    public bool Building;
    public bool Furnature;
    public bool ClassItem;
    public bool Electronics;
    public bool KidToys;
    public bool LettersSymbols;

    public bool Plants;
    public bool Sea;
    public bool Tools;
    public bool Weather;
    public bool Food;

    private string ImageTypeName;

    public void OnMouseDown()
    {
        // The value must hold a '|' for BoxNameParts[1] to exist. Without one, the kind check
        // below throws after the image has already been placed.
        string CurrentImageBoxName = PlayerPrefs.GetString("CurrentImageBoxName");
        string[] BoxNameParts = CurrentImageBoxName.Split('|');

        //search corrent selected image box
        CurrentQuizBox = GameObject.Find(BoxNameParts[0]);

        //set clicked image to selected box:
        CurrentImageQuizBox = CurrentQuizBox.transform.GetChild(0).gameObject;
        //set to real size
        CurrentImageQuizBox.GetComponent<Image>().sprite = this.GetComponent<Image>().sprite;
        // Sizes the box image to the chosen sprite's pixel size.
        CurrentImageQuizBox.GetComponent<Image>().SetNativeSize();
        Debug.Log(BoxNameParts[0]);

        //select image self name
        if (Animals == true)
        {
            // The flags are tested in order, and each match overwrites the last, so with several
            // set the later test wins: Animals and Food both true gives Food. With none set, the
            // name from this component's previous click stays.
            ImageTypeName = "Animals";
        }
        if (Transportation == true)
        {
            ImageTypeName = "Transportations";
        }
        if (ClassItem == true)
        {
            ImageTypeName = "ClassroomItem";
        }
        if (Building == true)
        {
            ImageTypeName = "Houses";
        }
        if (People == true)
        {
            // Stored strings differ from some flag names: People gives Character, and Building
            // gives Houses.
            ImageTypeName = "Character";
        }
        if (Furnature == true)
        {
            ImageTypeName = "Furniture";
        }
        if (Electronics == true)
        {
            ImageTypeName = "Electronics";
        }
        if (KidToys == true)
        {
            ImageTypeName = "KidToys";
        }
        if (LettersSymbols == true)
        {
            ImageTypeName = "LettersSymbols";
        }
        if (Plants == true)
        {
            ImageTypeName = "Plants";
        }
        if (Sea == true)
        {
            ImageTypeName = "Sea";
        }
        if (Tools == true)
        {
            ImageTypeName = "Tools";
        }
        if (Weather == true)
        {
            ImageTypeName = "Weather";
        }
        if (Food == true)
        {
            ImageTypeName = "Food";
        }

        // Example: Animals set on a menu image named Cat gives "Animals-Cat".
        CurrentImageQuizBox.GetComponent<AnswerImageName>().AnswerImageTypeName = ImageTypeName + "-" + this.name;

        //Save images data
        if (BoxNameParts[1] == "ImageSortQuiz")
        {
            //set transparent and display image
            CurrentQuizBox.GetComponent<Image>().color = new Color(255f, 255f, 255f, 0f);
            // With alpha 0 and 255, the box background disappears and the chosen image shows fully
            // opaque.
            CurrentImageQuizBox.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);

            //To Save Drag And Drop Answer:***********************************************
            GameObject ImagesDataCampair = CurrentQuizBox.transform.GetChild(1).gameObject;
            // Drives the answer button to state 1, right, from any state. From 0 one click is
            // enough, and at 1 nothing happens. From 2, two clicks wrap through 3, which resets to
            // 0, and on to 1. Any other value is first reset to 0 and then clicked once.
            int ImageFromNameCounterAnswer = ImagesDataCampair.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter;

            if (ImageFromNameCounterAnswer == 0)
            {
                // One click: 0 to 1.
                ImagesDataCampair.GetComponent<SortQuizAnswerActionButton>().OnMouseDown();
            }

            else if (ImageFromNameCounterAnswer == 1)
            {
           
            }

            else if (ImageFromNameCounterAnswer == 2)
            {
                // Two clicks: 2 to 3, which resets to 0, then on to 1.
                ImagesDataCampair.GetComponent<SortQuizAnswerActionButton>().OnMouseDown();
                ImagesDataCampair.GetComponent<SortQuizAnswerActionButton>().OnMouseDown();
            }

            else
            {
                // An out-of-range counter is reset before the single click, so it still lands on
                // 1.
                ImagesDataCampair.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 0;
                ImagesDataCampair.GetComponent<SortQuizAnswerActionButton>().OnMouseDown();
            }

        }

        // Tested on its own and not as an else, so a kind other than these two skips the answer
        // step but still closes the menu.
        if (BoxNameParts[1] == "ImageMultiQuiz")
        {
            //To Save Drag And Drop Answer:***********************************************
            GameObject ImagesDataCampair = CurrentQuizBox.transform.GetChild(1).gameObject;
            // Same cycle as the sort quiz, but on QuizButtonAction.
            int ImageFromNameCounterAnswer = ImagesDataCampair.GetComponent<QuizButtonAction>().QuestionSwitchCounter;
                

            // On QuizButtonAction each click also moves the tallies. From state 2 the two clicks
            // first undo the wrong count and then add a right one, leaving the totals as if the
            // option had been marked right directly.
            if (ImageFromNameCounterAnswer == 0)
            {
                ImagesDataCampair.GetComponent<QuizButtonAction>().OnMouseDown();
            }
            else if (ImageFromNameCounterAnswer == 1)
            {
                // nothing
            }

            else if (ImageFromNameCounterAnswer == 2)
            {
                ImagesDataCampair.GetComponent<QuizButtonAction>().OnMouseDown();
                ImagesDataCampair.GetComponent<QuizButtonAction>().OnMouseDown();
            }

            else
            {
                ImagesDataCampair.GetComponent<QuizButtonAction>().QuestionSwitchCounter = 0;
                ImagesDataCampair.GetComponent<QuizButtonAction>().OnMouseDown();
            }

        }

        //close asset menu
        for (int i = 0; i < ImageAssetMenu.transform.childCount; i++)
        {
            // Deactivates every child of the menu, but not the menu object itself, which stays
            // active.
            ImageAssetMenu.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
