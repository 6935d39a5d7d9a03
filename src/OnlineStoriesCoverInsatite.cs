/*
 * Builds the online story cover cards from a '+'-separated ID list kept in PlayerPrefs, then hides
 * the loading UI. Start reads the current language and calls InstanStoriesCover only when the list
 * is non-empty. That method creates one card per ID, alternating between two prefab designs, and
 * parents each card under PlayOnlineStoriesCard. It turns on scrolling when there are four or more
 * cards. It then hides the Arabic or English loading page to match the language, and always hides
 * the load bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineStoriesCoverInsatite : MonoBehaviour
{
    public GameObject ArabicLoadingPage;
    public GameObject EnglishLoadingPage;
    public GameObject LoadBar;
    public GameObject LoadBarFill;
    public GameObject TextLoadBar;
    public GameObject CoverScroll;


    string CurrentLanguage;

    int StoryTotal;
    private void Start()
    {
        CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("UserOnlineStoriesIdHolder")))
        {
            InstanStoriesCover();
        }
            
    }


    void InstanStoriesCover()
    {
        string OnlineStorisId = PlayerPrefs.GetString("UserOnlineStoriesIdHolder");
        string[] SpliteStoriesId = OnlineStorisId.Split('+');
        Debug.Log(OnlineStorisId);
        // Split on an empty string still returns one empty element, so this check keeps the count
        // at zero instead of one; otherwise "a+b+c" gives 3.
        if (string.IsNullOrEmpty(OnlineStorisId))
        {
            StoryTotal = 0;
        }
        else
        {
            StoryTotal = SpliteStoriesId.Length;
        }
        int SpecificCard = 1;
        int TheCardNameTocolleceTheId=0;
        Debug.Log(StoryTotal);
        for (int EachItem= 1; EachItem<= StoryTotal; EachItem++)
        {
            // SpecificCard cycles 1, 2, 1, 2, so three IDs load OnlinePlayStory_1,
            // OnlinePlayStory_2 and OnlinePlayStory_1.
            string CurrentObject = "OnlinePlayStory_"+ SpecificCard.ToString() ;
            if (SpecificCard == 2)
            {
                SpecificCard = 1;
                
            }
            else
            {
                SpecificCard++;
            }
            GameObject CoverItemInstaniate = Instantiate(Resources.Load("OnlineStoryCovers/" + CurrentObject) as GameObject);
            CoverItemInstaniate.transform.SetParent(GameObject.Find("PlayOnlineStoriesCard").transform, false);

            // Each card is named after its story ID, and LoadOnlineCoverInfo uses that name as its
            // PlayerPrefs key prefix.
            CoverItemInstaniate.name = SpliteStoriesId[TheCardNameTocolleceTheId];
            TheCardNameTocolleceTheId++;
        }

        // With fewer than four cards, the scroll component and CoverScroll keep whatever state the
        // scene gives them.
        if (StoryTotal >= 4)
        {
            GameObject.Find("OnlineBookCoversScroll").GetComponent<ScrollRect>().enabled = true;

           CoverScroll.SetActive(true);
            
        }
        if (CurrentLanguage == "Arabic")
        {
            ArabicLoadingPage.SetActive(false);



        }
        else if (CurrentLanguage == "English")
        {
            EnglishLoadingPage.SetActive(false);

        }
        // For a language other than Arabic or English, no loading page is hidden, but the load bar
        // still is.
        LoadBar.SetActive(false);

    }
}
