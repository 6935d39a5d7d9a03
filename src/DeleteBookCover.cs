/*
 * Saves the id of the cover to delete, its parent object's name, under TheCoverNameToBeDelete for
 * DeleteBookCoveMenu to read, then opens the confirmation box found in Start.
 */
using UnityEngine;

public class DeleteBookCover : MonoBehaviour {

    GameObject DeleteCoverMessageBox;
    // Use this for initialization
    public void Start()
    {
        DeleteCoverMessageBox = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().DeleteCoverMessageBox;

    }

    public void OnMouseDown()
    {
        string BookCoverImageName = this.transform.parent.name;
        PlayerPrefs.SetString("TheCoverNameToBeDelete", BookCoverImageName);
        DeleteCoverMessageBox.SetActive(true);
    }
}
