using UnityEngine;

/// <summary>
/// Per-quiz flags saying which of the five questions has text; DragFishNet copies these at its own
/// Start.
/// </summary>
public class MainTagHasText : MonoBehaviour
{
    //this are used to determine which question has text or not.
    public bool Q1HasText;
    public bool Q2HasText;
    public bool Q3HasText;
    public bool Q4HasText;
    public bool Q5HasText;

    //this are the buttons in the question screen.
    public GameObject Q1;
    public GameObject Q2;
    public GameObject Q3;
    public GameObject Q4;
    public GameObject Q5;

    
    // Start is called before the first frame update
    void Start()
    {
        //making sure that the we can only start at the question that we want based on the story mode and not EDIT mode.
        if (PlayerPrefs.GetString("StoryMood") == "Play")
        {
            //Opens the first question that has text.
            if (Q1HasText == true)
            {
                // Only the first question with text is opened; if none has text nothing is shown.
                Q1.SetActive(true);
            }
            else if(Q2HasText == true)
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
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
