/*
 * Replays the story by loading PlayOnlineStory when StoryMood is "OnlinePlay", and IconDrag for
 * any other value, including unset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingReplayStory : MonoBehaviour
{
    public void OnMouseDown()
    {
        if(PlayerPrefs.GetString("StoryMood") == "OnlinePlay")
        {
            SceneManager.LoadScene("PlayOnlineStory");
        }
        else
        {
            SceneManager.LoadScene("IconDrag");
        }
    }
}
