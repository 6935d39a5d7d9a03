/*
 * Toggles sound from the stored flag: 1 (muted) calls UnMuteSound, anything else MuteSound, on the
 * SoundManager of the object named MusicManager.
 */
using UnityEngine;

public class MuteSound : MonoBehaviour
{
    public void OnMouseDown()
    {
        if (PlayerPrefs.GetInt("save_sounds") ==1)
        {
            GameObject.Find("MusicManager").GetComponent<SoundManager>().UnMuteSound();
            Debug.Log("1");
        }
        else
        {
            GameObject.Find("MusicManager").GetComponent<SoundManager>().MuteSound();
            Debug.Log("2");
        }
    }

}
