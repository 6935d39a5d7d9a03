/*
 * Keeps one story-id holder alive across scene loads and destroys later copies; other scripts read
 * CurrentStoryId.
 */
using UnityEngine;

public class OnlineLoadedStory : MonoBehaviour
{
    private static bool created = false;
    public string CurrentStoryId;

    void Awake()
    {
        if (!created)
        {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
