/*
 * Holds three public per-page flags; the class has no behaviour of its own.
 */
using UnityEngine;

public class ToLoadEditPerPage : MonoBehaviour
{
    public bool IsLoaded;

    public bool IsEditable;

    public bool IsNewPage;
}
