using UnityEngine;

/// <summary>
/// On an image answer box in the quiz editor: a tap saves which box is being filled, for
/// SelectImageAsset, and opens the image asset menu.
/// </summary>
public class ImageAssetMenuOpen : MonoBehaviour
{
    /// <summary>
    /// "ImageMultiQuiz" or "ImageSortQuiz", the quiz kind SelectImageAsset checks.
    /// </summary>
    public string QuizKind;

    public void OnMouseDown()
    {
        // Saved as "BoxName|QuizKind", the form SelectImageAsset splits.
        PlayerPrefs.SetString("CurrentImageBoxName", name + "|" + QuizKind);

        // The menu object stays active and only its category panels are hidden, so it can be
        // found by name and its panels shown again.
        GameObject ImageAssetMenu = GameObject.Find("ImageAssetMenu");
        for (int i = 0; i < ImageAssetMenu.transform.childCount; i++)
        {
            ImageAssetMenu.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
