/*
 * Shows the assigned TheMenuToOpen object when this object is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenMenu : MonoBehaviour {
    public GameObject TheMenuToOpen;
    public void OnMouseDown()
    {
        TheMenuToOpen.SetActive(true);
    }

}
