/*
 * Hides each page in StoryPages, in array order.
 */
using UnityEngine;

public class QuizAudioProperty : MonoBehaviour
{
    public GameObject[] StoryPages;
    public void CloseStoryQuiz()
    {
        for (int i = 0; i < StoryPages.Length; i++)
        {
            StoryPages[i].SetActive(false);
        }
    }
}
