/*
 * Hides the assigned error message page when this object is clicked.
 */
using UnityEngine;

public class CloseErrorMessage : MonoBehaviour
{
    public GameObject ErrorMaessagePage;
    public void OnMouseDown()
    {
        ErrorMaessagePage.SetActive(false);
    }

}
