/*
 * Fills the cover's story, author, date and ID texts from a PlayerPrefs string stored under this
 * object's name plus CoverInfo.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadOnlineCoverInfo : MonoBehaviour
{
    public Text StoryText;
    public Text AuthorText;
    public Text DateText;
    public Text StoryId;
    // Start is called before the first frame update
    void Start()
    {
        string CoverId = name;
        // Expects at least three '_'-separated parts, as in Title_Author_Date, read in that order;
        // any parts after the third are not used.
        string[] CoverInfo = PlayerPrefs.GetString(CoverId+"CoverInfo").Split('_');
        Debug.Log(PlayerPrefs.GetString(CoverId + "CoverInfo").ToString());
     StoryText.text = CoverInfo[0];
        AuthorText.text = CoverInfo[1];
        DateText.text = CoverInfo[2];
        StoryId.text = CoverId;
      
    }

  
}
