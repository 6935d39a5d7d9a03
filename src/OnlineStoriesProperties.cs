/*
 * On Awake, copies the current story id from StoryIds into StoryIndex and the Story object's name,
 * then activates Story.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineStoriesProperties : MonoBehaviour
{
    public GameObject Story;
    public string StoryIndex;

    public void Awake()
    {
        StoryIndex = GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId;
        Story.name = GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId.ToString();
        Story.SetActive(true);
    }
}
