/*
 * Keeps one music object alive across scene loads: a new copy destroys itself when another object
 * tagged FenbebexKidsMusic exists, and the survivor destroys itself once the active scene is
 * IconDrag, PlayOnlineStory or TsestSign.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
    private void Awake()
    {
        // FindGameObjectsWithTag includes this object, so a count above 1 means another copy
        // already exists.
        if (GameObject.FindGameObjectsWithTag("FenbebexKidsMusic").Length > 1)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "IconDrag")
        {
            Destroy(this.gameObject);
        }
        if (SceneManager.GetActiveScene().name == "PlayOnlineStory")
        {
            Destroy(this.gameObject);
        }
        if (SceneManager.GetActiveScene().name == "TsestSign")
        {
            Destroy(this.gameObject);
        }
    }
}
