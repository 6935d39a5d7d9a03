/*
 * Toggles playback of this object's AudioSource from a button, swapping the Image sprite between
 * play and pause and muting the AudioSource on "Kids Ident_D" while the clip plays.
 * PlayRecordAudio flips the state on each call, and Update restores the idle state once the clip
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]

public class OnlinRecord : MonoBehaviour
{
    public bool PlayRecord;

    public bool PauseRecord;

    public bool IsPlayMood;

    public bool StillNoRecord;
    public Sprite PlayRecordSprite;
    public Sprite PauseRecordSprite;

    void Update()
    {
        // In the pause state this polls every frame: when the clip ends, the button returns to
        // play and the other audio is unmuted; until then the mute is set again each frame.
        if (PauseRecord == true)
        {

            if (GetComponent<AudioSource>().isPlaying == false)
            {
                GetComponent<Image>().sprite = PlayRecordSprite;
                PauseRecord = false;
                PlayRecord = true;
                GameObject.Find("Kids Ident_D").GetComponent<AudioSource>().mute = false;
            }
            else
            {
                GameObject.Find("Kids Ident_D").GetComponent<AudioSource>().mute = true;
            }


        }

        // Waits for the clip to stop, then makes the Image fully opaque and sets PlayRecord so the
        // next click plays.
        if (IsPlayMood)
        {
            Debug.Log("start2");
            if (GetComponent<AudioSource>().isPlaying == false)
            {
                var mul = GetComponent<Image>().color;
                mul.a = 1.0f;
                GetComponent<Image>().color = mul;

                GameObject.Find("Kids Ident_D").GetComponent<AudioSource>().mute = false;
                Debug.Log("start3");
                IsPlayMood = false;
                PlayRecord = true;
            }
        }
    }

    public void PlayRecordAudio()
    {
        // If both flags are false, neither branch runs and the click is ignored.
        if (PlayRecord == true)
        {
            GetComponent<AudioSource>().Play();
            GetComponent<Image>().sprite = PauseRecordSprite;
            PauseRecord = true;
            PlayRecord = false;
            GameObject.Find("Kids Ident_D").GetComponent<AudioSource>().mute = true;
        }
        else
        {
            if (PauseRecord == true)
            {
                GetComponent<AudioSource>().Pause();
                GetComponent<Image>().sprite = PlayRecordSprite;
                PauseRecord = false;
                PlayRecord = true;
                GameObject.Find("Kids Ident_D").GetComponent<AudioSource>().mute = false;

            }
        }


    }
}
