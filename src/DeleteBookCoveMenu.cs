/*
 * Carries out a confirmed story deletion: AcceptButton reads the id saved by DeleteBookCover,
 * removes it from the '+'-joined list under UserOnlineStoriesIdHolder, deletes that story's
 * PlayerPrefs keys for cover info, pages, assets and quiz, destroys the scene object named by the
 * id and closes the menu. NoButton only closes it.
 */
using UnityEngine;
using Firebase.Storage;
using System;
using UnityEngine.UI;
using Firebase.Database;

public class DeleteBookCoveMenu : MonoBehaviour {
    private string IsThereNetwork;
    public GameObject DeleteBookCoverMenu;
    StorageReference storage_ref;
    public void AcceptButton()
    {
        string DeletedFromLocalHolder = PlayerPrefs.GetString("TheCoverNameToBeDelete");

        string UserEmail ;
        UserEmail = PlayerPrefs.GetString("UserEmailId");
        string ArrayUserOnlineStories = PlayerPrefs.GetString("UserOnlineStoriesIdHolder");
        // The rebuilt list drops every entry equal to the id, e.g. "a+b+c" minus "b" gives "a+c";
        // if nothing remains FixedOrder stays null.
        string[] UserStories = ArrayUserOnlineStories.Split('+');
        int UserStoriesLonth = UserStories.Length;
        string FixedOrder = null;
        for (int i = 0; i < UserStoriesLonth; i++)
        {
            if(UserStories[i] != DeletedFromLocalHolder)
            {
                if (string.IsNullOrEmpty(FixedOrder))
                {
                    FixedOrder = UserStories[i];
                }
                else
                {
                    FixedOrder = FixedOrder + "+" + UserStories[i];
                }
            }
           
        }
        PlayerPrefs.SetString("UserOnlineStoriesIdHolder", FixedOrder);
        Debug.Log(FixedOrder);
        PlayerPrefs.DeleteKey(DeletedFromLocalHolder + "CoverInfo");
        // The key <id> holds the last page's 0-based index, as the reader reads it, and
        // <id>-Canvas<i> holds the asset count for page i. Pages and assets are numbered from 1.
        int TotalCanvas = PlayerPrefs.GetInt(DeletedFromLocalHolder);

         // Runs to TotalCanvas + 1 because the stored value is a 0-based index: a stored 2 means
         // pages 1, 2 and 3. Each page's asset keys go first, since their count lives in the page
         // key deleted after them.
         for(int i = 1; i <= TotalCanvas + 1; i++)
        {
            int TotalAssets = PlayerPrefs.GetInt(DeletedFromLocalHolder + "-Canvas" + i);
            for (int z = 1; z <= TotalAssets; z++)
            {
                PlayerPrefs.DeleteKey(DeletedFromLocalHolder + "-Canvas" + i +"-"+ z);
            }
            PlayerPrefs.DeleteKey(DeletedFromLocalHolder + "-Canvas" + i);
        }
            PlayerPrefs.DeleteKey(DeletedFromLocalHolder);
        // QuizTotal gives the number of quiz entries; each is removed by its -Quiz key before the
        // total itself is deleted.
        int QuizQuestions = PlayerPrefs.GetInt(DeletedFromLocalHolder + "QuizTotal");
        for (int z = 1; z <= QuizQuestions; z++)
        {
            PlayerPrefs.DeleteKey(DeletedFromLocalHolder + "-Quiz" + z + "-" + z);
        }
        PlayerPrefs.DeleteKey(DeletedFromLocalHolder + "QuizTotal");
        // The cover object is named by the story id, so this removes it from the menu.
        Destroy(GameObject.Find(DeletedFromLocalHolder));
        // Resets the pending-delete key to the text "null" so no stale id stays saved.
        PlayerPrefs.SetString("TheCoverNameToBeDelete", "null");
        DeleteBookCoverMenu.SetActive(false);

    }
    public void NoButton()
    {
       DeleteBookCoverMenu.SetActive(false);
    }

}
