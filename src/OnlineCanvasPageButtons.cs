/*
 * Page navigation for the online story viewer. BackCanvas and NextCanvas move the shared
 * CurentPage in OnlineCanvasProperties, hide the old page canvas and show the new one. The first
 * time a page is shown, they restore its saved elements through LoadOnlineStory.Load, tracked by
 * ToLoadEditPerPage.IsLoaded. When OnlineCanvasProperties.Update has set ShowEndPage or
 * ShowQuizzes, NextCanvas shows an ending page instead of moving on.
 */
using UnityEngine;

public class OnlineCanvasPageButtons : MonoBehaviour
{

    /// <summary>
    /// Relies on OnlineCanvasProperties.Update hiding the Back button on page 0, which keeps
    /// CurentPage at or above 0.
    /// </summary>
    public void BackCanvas()
    {
        // PreviousPage is recorded before the page changes; Update compares it with CurentPage to
        // pick the button state.
        GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage = GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage;
        GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().KidCanvases[GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage].SetActive(false);
        // Load reads CurentPage, so it must be decremented before Load is called below.
        GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage -= 1;
        GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().KidCanvases[GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage].SetActive(true);

        // Canvas names are one-based: CurentPage 2 finds the object named Canvas3.
        GameObject tmpCanvas = GameObject.Find("Canvas" + (GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage + 1).ToString());

        // Each page is restored once; without IsLoaded, a second Load would instantiate its
        // elements again.
        if (!tmpCanvas.GetComponent<ToLoadEditPerPage>().IsLoaded)
        {
            tmpCanvas.GetComponent<ToLoadEditPerPage>().IsLoaded = true;
            GameObject.Find("SaveLoadGameManager").GetComponent<LoadOnlineStory>().Load();
        }
    }//BackCanvas
    public void NextCanvas()
    {
        // GetString returns an empty string when the key is unset; then no ending page is shown,
        // though the current page is still hidden.
        string currentLang = PlayerPrefs.GetString("CurrentLanguage");
        // ShowEndPage is checked first, so it wins if both flags are set.
        if (GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().ShowEndPage)
        {
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage = GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage;
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().KidCanvases[GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage].SetActive(false);
            if (currentLang == "Arabic")
            {
                GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().StoryEndingPageArabic.SetActive(true);
            }
            else if(currentLang == "English")
            {
                GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().StoryEndingPageEnglish.SetActive(true);
            }
            // Clearing the flag and setting CloseEndPage makes Update hide both buttons, because
            // the last page index is still current.
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().ShowEndPage = false;
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CloseEndPage = true;
        }
        else if (GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().ShowQuizzes)
        {
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage = GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage;
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().KidCanvases[GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage].SetActive(false);
            if (currentLang == "Arabic")
            {
                GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().StoryQuizEndingPageArabic.SetActive(true);
            }
            else if (currentLang == "English")
            {
                GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().StoryQuizEndingPageEnglish.SetActive(true);
            }
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().ShowQuizzes = false;
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CloseEndPage = true;
            // The quiz ending path differs from the plain ending only by this extra call.
            GameObject.Find("Quizzes").GetComponent<QuizAudioProperty>().CloseStoryQuiz();
        }
        else
        {
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage = GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage;
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().KidCanvases[GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().PreviousPage].SetActive(false);
            // Incremented before Load, which reads CurentPage. No upper check is needed here,
            // because on the last page Update sets a flag that sends the call to one of the
            // branches above.
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage += 1;
            GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().KidCanvases[GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage].SetActive(true);

            GameObject tmpCanvas = GameObject.Find("Canvas" + (GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage + 1).ToString());

            if (!tmpCanvas.GetComponent<ToLoadEditPerPage>().IsLoaded)
            {
                // Here Load runs before IsLoaded is set, the reverse of BackCanvas; both happen
                // within the same call.
                GameObject.Find("SaveLoadGameManager").GetComponent<LoadOnlineStory>().Load();
                tmpCanvas.GetComponent<ToLoadEditPerPage>().IsLoaded = true;
            }
        }
    }//NextCanvas
}
