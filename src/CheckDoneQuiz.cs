using UnityEngine;

/// <summary>
/// Holds the number of right matches of a match-image-to-word quiz.
/// </summary>
public class CheckDoneQuiz : MonoBehaviour
{
    public int QuizRightTotal;
}
