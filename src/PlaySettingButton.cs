/*
 * Shows the assigned PlaySettingMenu when this object is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlaySettingButton : MonoBehaviour {
    public GameObject PlaySettingMenu;
    public void OnMouseDown()
    {
        PlaySettingMenu.SetActive(true);
    }
}
