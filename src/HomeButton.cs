/*
 * Shows HomeMenue and hides EditSettingMenu when clicked; HomeMenuButtons.BackButton reverses
 * this.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeButton : MonoBehaviour {
    public GameObject HomeMenue;
    public GameObject EditSettingMenu;
    public void OnMouseDown()
    {
        HomeMenue.SetActive(true);
        EditSettingMenu.SetActive(false);
    }
}
