using UnityEngine;

/// <summary>
/// Holds the language of the word in a word-to-letter quiz.
/// </summary>
public class SetLetters : MonoBehaviour
{
    public string WordLanguage;
}
