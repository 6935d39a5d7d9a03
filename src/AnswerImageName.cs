using UnityEngine;

/// <summary>
/// Holds the "Category-Asset" key of the image shown in an answer box.
/// </summary>
public class AnswerImageName : MonoBehaviour
{
    public string AnswerImageTypeName;
}
