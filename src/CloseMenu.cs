/*
 * Hides the assigned TheMenuToClose object when clicked; OpenMenu does the reverse.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CloseMenu : MonoBehaviour {

    public GameObject TheMenuToClose;
    public void OnMouseDown()
    {
        TheMenuToClose.SetActive(false);
    }
}
