/*
 * Quits the application when clicked; in the Unity Editor Application.Quit has no effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CloseAppButton : MonoBehaviour {
    public void OnMouseDown()
    {
        Application.Quit();
    }
}
