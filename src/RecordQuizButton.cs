using UnityEngine;

/// <summary>
/// The question-audio button of a quiz, named "RecordQuestionButton". LoadOnlineQuiz marks it when
/// the question's clip is loaded; ToEditPlayQuiz sets the mode flags.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class RecordQuizButton : MonoBehaviour
{
    public bool IsThereAudioRecorded;

    public bool PlayRecord;

    public bool IsEditMood;

    public bool IsPlayMood;

    /// <summary>
    /// Plays the loaded question clip; without a recording a tap does nothing.
    /// </summary>
    public void OnMouseDown()
    {
        if (IsThereAudioRecorded)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
