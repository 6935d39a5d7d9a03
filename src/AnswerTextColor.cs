/*
 * Each frame, reads the StoryMood preference and recolors four answer labels under this object:
 * white text when the mode is "Edit", black when it is "Play" or "OnlinePlay". Any other value
 * leaves the colors as they last were.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerTextColor : MonoBehaviour
{
    private string StoryMood;
    private void Start()
    {
        
    }
    private void Update()
    {
        // Read again every frame, so a mode change made elsewhere shows up without re-enabling
        // this component.
        StoryMood = PlayerPrefs.GetString("StoryMood");
        if(StoryMood == "Edit")
        {
            // Fixed path: children 2 to 5 of this object, then each one's first child, then that
            // child's second child must hold a Text. A shallower hierarchy throws here.
            transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            transform.GetChild(3).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            transform.GetChild(4).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            transform.GetChild(5).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        }

        if (StoryMood == "Play" || StoryMood == "OnlinePlay")
        {
            transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 0, 255);
            transform.GetChild(3).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 0, 255);
            transform.GetChild(4).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 0, 255);
            transform.GetChild(5).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).GetComponent<Text>().color = new Color32(0, 0, 0, 255);
        }


    }
}
