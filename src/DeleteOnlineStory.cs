/*
 * On click, saves the name of this button's parent under the PlayerPrefs key
 * TheCoverNameToBeDelete and shows the delete confirmation box.
 */
using UnityEngine;

public class DeleteOnlineStory : MonoBehaviour
{
    GameObject DeleteCoverMessageBox;
    // Start is called before the first frame update
    public void Start()
    {
        // Start needs an object named ObjectsRefrence with a MenuObjectsRefrance component in the
        // scene.
        DeleteCoverMessageBox = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().DeleteCoverMessageBox;
    }
    public void OnMouseDown()
    {
        string CurretButtonParentName = transform.parent.name;
        PlayerPrefs.SetString("TheCoverNameToBeDelete", CurretButtonParentName);
        DeleteCoverMessageBox.SetActive(true);

    }

}
