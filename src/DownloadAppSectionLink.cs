/*
 * Opens a fixed web address in the system browser when this object is clicked.
 */
using UnityEngine;


public class DownloadAppSectionLink : MonoBehaviour {

    public void OnMouseDown()
    {
        Application.OpenURL("https://kids-stories.example/");
    }
}
