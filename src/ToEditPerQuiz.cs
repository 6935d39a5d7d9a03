using UnityEngine;

/// <summary>
/// Holds two per-quiz flags with no behaviour of its own, as ToLoadEditPerPage does per page.
/// </summary>
public class ToEditPerQuiz : MonoBehaviour
{
    public bool IsWasCreated;

    public bool IsEditable;
}
