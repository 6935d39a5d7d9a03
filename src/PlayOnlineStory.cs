/*
 * Downloads an online story's data from Firebase into PlayerPrefs and local audio files when its
 * object is tapped, then opens the PlayOnlineStory scene. A tap reads the story's update number
 * and compares it with the one saved earlier; if it is not newer, the scene opens straight away.
 * Otherwise it reads the page count, each page's item count, each item, the quiz count and each
 * quiz entry one after another. Each read is polled by Invoke after a fixed delay until its
 * database continuation has filled a shared string field. Audio files named in items and quiz
 * entries download in parallel, and DoneRetrive opens the scene once the reads and all downloads
 * are done.
 */
using UnityEngine;
using Firebase.Database;
using Firebase.Storage;
using Firebase.Extensions;
using System;
using System.Threading;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PlayOnlineStory : MonoBehaviour
{
    /// <summary>
    /// The database continuations write these strings, and the Got… polls test them for null or
    /// empty to see whether the matching read has returned.
    /// </summary>
    private string StoryUpdateNo, CurrentUpdateNumber, StoryId, StoryTotalPages, QuizInfo, CanvasName ,
       TotalCanvasItemString,CanvasNameItemName, CanvasNameItemInfo,QuizInfoName,
        AudioFileName,CurrentLanguage ,QuizTotalString;//s are string

    /// <summary>
    /// j is the page index, k the item index within a page and q the quiz index. Each Call… counter
    /// is zero only when the next pass should start a read; while it is nonzero, a pass polls again
    /// without sending another request.
    /// </summary>
    private int PreviousUpdateNo, CurrentUpdateNo,  StoryToatalPages,TotalCanvasItem, j,
        CurrentCanvas ,k = 1,AudioFound ,AudioDoneDownloded,QuizTotal,q=1,CallStoryUpdateTimes,CallRetriveStoryUpdateNo,CallRetriveStoryCanvasToatal,
        CallRetriveCanvasTotalItem ,CallRetriveCanvasItemsInfo,CallRetriveQuizTotal,CallRetriveQuizInfo;//ins

    /// <summary>
    /// IsStoryFound starts false on each tap, so it stays false until a read returns an existing
    /// value.
    /// </summary>
    private bool IsStoryFound ,DoneStoryAudioUploade,DoneStoryInfoRetrive, DoneQuizInfoRetrive;//booleans

    private GameObject LoadingPageArbic, LoadingPageEnglish,  LoadBar, TextLoadBar, LoadBarFill, ErrorMassageBox, ErrorMassageText;

    /// <summary>
    /// Audio files are fetched as children of storage_ref, which Start sets to the bucket root.
    /// </summary>
    private FirebaseStorage storage;
    private StorageReference storage_ref;

    // Start is called before the first frame update
    public void Start()
    {
        // These panels, progress bar parts and error box come from the MenuObjectsRefrence
        // component on the object named ObjectsRefrence, and Start must run before a tap uses
        // them.
        LoadingPageArbic = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().ArabicLoadingPage;
        LoadingPageEnglish = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().EnglishLoadingPage;
       
        LoadBar = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().LoadBar;
        TextLoadBar = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().TextLoadBar;
        LoadBarFill = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().LoadBarFill;
        ErrorMassageBox = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().ErrorMessage;
        ErrorMassageText = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().ErrorMessageText;

        storage = FirebaseStorage.DefaultInstance;
        storage_ref = storage.GetReferenceFromUrl("gs://YOUR_FIREBASE_STORAGE_BUCKET/");
    }

    // Update is called once per frame
    public void Update()
    {
        // Each finished file is counted as it finishes; the raised flag only has DoneRetrive check
        // the counts again.
        if (DoneStoryAudioUploade)
        {
            // The flag is cleared after the check, so one Update pass handles every download that
            // finished since the last frame.
            DoneRetrive();
            DoneStoryAudioUploade = false;
        }
    }

    public void OnMouseDown()
    {
        // Only "Arabic" and "English" show a loading page; any other value shows neither.
        CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");

        if (CurrentLanguage == "Arabic") { LoadingPageArbic.SetActive(true); }
        else if (CurrentLanguage == "English") { LoadingPageEnglish.SetActive(true); }

        // The tapped object's name is the story key for every database path and PlayerPrefs entry
        // below.
        StoryId = this.gameObject.name;
        // A tap after a failed download starts again from the first read, page, item and quiz,
        // with no value or count left from the earlier one.
        CallStoryUpdateTimes = CallRetriveStoryCanvasToatal = CallRetriveCanvasTotalItem = CallRetriveCanvasItemsInfo = CallRetriveQuizTotal = CallRetriveQuizInfo = 0;
        j = AudioFound = AudioDoneDownloded = 0;
        k = q = 1;
        CurrentUpdateNumber = StoryUpdateNo = StoryTotalPages = TotalCanvasItemString = CanvasNameItemInfo = QuizTotalString = QuizInfo = null;
        IsStoryFound = DoneStoryInfoRetrive = DoneQuizInfoRetrive = false;
        // The update check opens the story, after downloading its pages again when the database
        // holds a newer update number.
        GetUpdateValue();

    }

    void GetUpdateValue()
    {
        // Only the first pass sends the read. Later passes wait another three seconds for the same
        // read to return.
        if (CallStoryUpdateTimes == 0)
        {
            Router.StoryUpdateTimes(StoryId, "UpdateNumber").GetValueAsync().ContinueWith(  
            Info => {

                Debug.Log("2");

                if (Info.IsCompleted)
                {
                    if (Info.Result.Exists)
                    {
                        IsStoryFound = true;
                        CurrentUpdateNumber = Info.Result.Value.ToString();
                        Debug.Log(CurrentUpdateNumber);
                    }
                    else
                    {
                        IsStoryFound = false;
                    }
                }
            });
        }
        // The check runs three seconds later whether or not the read has returned.
        Invoke("CurrentStoryUpdateNo", 3);
    }

    void CurrentStoryUpdateNo()
    {
        // A missing story and a read still pending after three seconds both leave IsStoryFound
        // false and take the last branch, which opens the scene without downloading.
        if (IsStoryFound)
        {

            if (String.IsNullOrEmpty(CurrentUpdateNumber))
            {
                CallStoryUpdateTimes++;
                GetUpdateValue();
            }
            else
            {
                // The number saved by an earlier download is compared as an integer with the
                // server's number.
                PreviousUpdateNo = int.Parse(PlayerPrefs.GetString(StoryId + "UpdateNo"));
                CurrentUpdateNo = int.Parse(CurrentUpdateNumber);
                // A newer number on the server means the cached pages are stale. The new number is
                // saved only when the download is done and the story opens, so a break part way
                // through downloads again on the next tap.
                if (PreviousUpdateNo < CurrentUpdateNo)
                {
                    LoadBar.SetActive(true);
                    StoryUpdateNo = CurrentUpdateNo.ToString();
                    RetriveStoryCanvasToatal();
                }
                else
                {
                    // The cached story is opened as it is, and the stored update number is left
                    // unchanged.
                    GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId = StoryId;

                    PlayerPrefs.SetString("StoryMood", "OnlinePlay");
                    SceneManager.LoadSceneAsync("PlayOnlineStory");
                }

            }

        }
        else { PlayOnlineStoryScene(); }
    }

    void RetriveStoryUpdateNo()
    {
        // As in GetUpdateValue, only the first pass sends the read, and later passes poll again
        // after two seconds.
        if(CallRetriveStoryUpdateNo == 0)
        {
            Router.StoryUpdateTimes(StoryId, "UpdateNumber").GetValueAsync().ContinueWith(
            Info => {

                if (Info.IsCompleted)
                {
                    if (Info.Result.Exists)
                    {
                        IsStoryFound = true;
                        StoryUpdateNo = Info.Result.Value.ToString();
                    }
                    else
                    {
                        IsStoryFound = false;
                        Debug.Log("found");
                    }
                }
            });
        }

        Invoke("GotStoryUpdateNo",2);
      
    }

    void GotStoryUpdateNo()
    {
        // When DownloadAudio fails it calls this with IsStoryFound false, which shows the error
        // box instead of continuing.
        if (IsStoryFound)
        {

            TextLoadBar.GetComponent<Text>().text = "7%";
            LoadBarFill.GetComponent<Image>().fillAmount = 0.07f;

            if (String.IsNullOrEmpty(StoryUpdateNo))
            {
                CallRetriveStoryUpdateNo++;
                RetriveStoryUpdateNo();
            }
            else
            {
                // The update number is saved here before the page reads begin.
                PlayerPrefs.SetString(StoryId + "UpdateNo", StoryUpdateNo);
                RetriveStoryCanvasToatal();
            }

        }
        else
        {
            // The loading page for the current language is hidden and the message is set in that
            // language.
            ErrorMassageBox.SetActive(true);

            if (CurrentLanguage == "Arabic") {

                LoadingPageArbic.SetActive(false);

                ErrorMassageText.GetComponent<Text>().text = "القصة غير متوفرة";
            }
            else if (CurrentLanguage == "English") {

                LoadingPageEnglish.SetActive(false);

                ErrorMassageText.GetComponent<Text>().text = "The Story Not Available";
            }
        }
       
    }

    void RetriveStoryCanvasToatal()
    {
        if (CallRetriveStoryCanvasToatal == 0)
        {
            // The page count is stored under the story's own id as the child key.
            Router.StoryLibary(StoryId, StoryId).GetValueAsync().ContinueWith(

            Info => {

                if (Info.IsCompleted)
                {
                    StoryTotalPages = Info.Result.Value.ToString();
                }

            });
        }

        Invoke("GotCanvasToatal", 1);
    }

    void GotCanvasToatal()
    {

        TextLoadBar.GetComponent<Text>().text = "10%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.1f;

        if (String.IsNullOrEmpty(StoryTotalPages))
        {
            CallRetriveStoryCanvasToatal++;
            RetriveStoryCanvasToatal();
        }
        else
        {
            // The count is saved under the bare story id, which the scene can read back later.
            StoryToatalPages = int.Parse(StoryTotalPages);
            PlayerPrefs.SetInt(StoryId, StoryToatalPages);
            RetriveCanvasTotalItem();
        }
    }

    void RetriveCanvasTotalItem()
    {
        // j runs from 0 to StoryToatalPages inclusive, with page numbers one higher. For a count
        // of 2, j takes 0, 1 and 2 and reads StoryId-Canvas1, -Canvas2 and -Canvas3.
        if (j <= StoryToatalPages)
        {
            CurrentCanvas = j;
            CurrentCanvas = CurrentCanvas + 1;
            CanvasName = StoryId + "-Canvas" + CurrentCanvas.ToString();

            if (CallRetriveCanvasTotalItem == 0)
            {
                Router.StoryLibary(StoryId, CanvasName).GetValueAsync().ContinueWith(

           Info => {

               if (Info.IsCompleted)
               {
                   if (Info.Result.Exists)
                   {
                       Debug.Log("there");
                       TotalCanvasItemString = Info.Result.Value.ToString();
                   }
                   else
                   {
                       Debug.Log("not there");
                       // A page with no entry is stored as having 0 items, so the item pass skips
                       // it.
                       TotalCanvasItemString = "0";
                   }
               }

           });
            }

            Invoke("GotCanvasTotalPages", 1);
        }
        else
        {
            // Both counters are reset so the item pass walks the same pages again from the first
            // one.
            j = 0;
            CurrentCanvas = 0;
            RetriveCanvasItemsInfo();
        }
    }

    void GotCanvasTotalPages()
    {
        TextLoadBar.GetComponent<Text>().text = "30%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.3f;

        if (String.IsNullOrEmpty(TotalCanvasItemString))
        {
            CallRetriveCanvasTotalItem++;
            RetriveCanvasTotalItem();
        }
        else
        {
            // The wait counter is reset and TotalCanvasItemString cleared before moving on, so the
            // next page starts a new read and waits for its own value.
            CallRetriveCanvasTotalItem = 0;
            j++;
            TotalCanvasItem = int.Parse(TotalCanvasItemString);
            TotalCanvasItemString = null;
            // Each page's item count is saved under its page name, and RetriveCanvasItemsInfo
            // reads it back from there.
            PlayerPrefs.SetInt(CanvasName, TotalCanvasItem);
            Debug.Log("got total canvas item");
            RetriveCanvasTotalItem();
        }
    }

    [Obsolete]
    void RetriveCanvasItemsInfo()
    {
        if (j <= StoryToatalPages)
        {
            CurrentCanvas = j;
            CurrentCanvas = CurrentCanvas + 1;

            CanvasName = StoryId + "-Canvas" + CurrentCanvas.ToString();
            // A page with no saved count reads as 0 here, so it moves straight to the next page.
            int TotalCanvasImages = PlayerPrefs.GetInt(CanvasName);

            if (k <= TotalCanvasImages)
            {
                // Items are numbered from 1, for example StoryId-Canvas2-3 for the third item of
                // page 2.
                CanvasNameItemName = CanvasName + "-" + k.ToString();

                if (CallRetriveCanvasItemsInfo == 0)
                {
                    Router.StoryLibary(StoryId, CanvasNameItemName).GetValueAsync().ContinueWith(

               Info => {

                   if (Info.IsCompleted)
                   {
                       CanvasNameItemInfo = Info.Result.Value.ToString();

                   }
               });
                }

                Invoke("GotCanvasItemInfo", 1);
            }
            else { MoveToNextCanves(); }
        }
        else { RetriveQuizTotal(); }
    }

    [Obsolete]
    void GotCanvasItemInfo()
    {
        TextLoadBar.GetComponent<Text>().text = "50%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.5f;

        if (String.IsNullOrEmpty(CanvasNameItemInfo))
        {
            CallRetriveCanvasItemsInfo++;
            RetriveCanvasItemsInfo();
        }
        else
        {
            CallRetriveCanvasItemsInfo = 0;
            k++;

            PlayerPrefs.SetString(CanvasNameItemName, CanvasNameItemInfo);
            Debug.Log(CanvasNameItemName + CanvasNameItemInfo);
            Debug.Log(PlayerPrefs.GetString(CanvasNameItemName).ToString());

            // An item's value is '|'-separated. When the first field is "Audio", the second field
            // names the file in storage.
            string[] subStrings = CanvasNameItemInfo.Split('|');

            if (subStrings[0] == "Audio")
            {
                AudioFound++;

                AudioFileName = subStrings[1];
                // DownloadAudio reads AudioFileName before returning, so the next item can
                // overwrite the field without affecting this download.
                DownloadAudio();
            }
            // Clearing the value makes the next item's poll wait for its own read.
            CanvasNameItemInfo = null;
            RetriveCanvasItemsInfo();
        }
    }

    [Obsolete]
    void MoveToNextCanves()
    {
        TextLoadBar.GetComponent<Text>().text = "60%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.6f;

        // k goes back to 1 for the new page, and j moves on so RetriveCanvasItemsInfo builds the
        // next page name.
        k = 1;
        j++;
        RetriveCanvasItemsInfo();
    }

    void RetriveQuizTotal()
    {
        string QuizTotalName = StoryId + "QuizTotal";
        if (CallRetriveQuizTotal == 0)
        {
            Router.StoryLibary(StoryId, QuizTotalName).GetValueAsync().ContinueWith(

           Info => {

               if (Info.IsCompleted)
               {
                   QuizTotalString = Info.Result.Value.ToString();
                   // The count is parsed inside the continuation, so QuizTotal is ready once the
                   // poll sees the string.
                   QuizTotal = int.Parse(QuizTotalString);

               }
           });
        }

        Invoke("GotQuizTotal", 1);
    }

    void GotQuizTotal()
    {
        if (String.IsNullOrEmpty(QuizTotalString))
        {
            CallRetriveQuizTotal++;
            RetriveQuizTotal();
        }
        else
        {
            PlayerPrefs.SetInt(StoryId + "QuizTotal", QuizTotal);

            // Page data is complete here, and DoneRetrive still waits for the quiz entries and any
            // audio downloads.
            DoneStoryInfoRetrive = true;
            if (QuizTotal == 0) { DoneRetrive(); }
            else
            {
                RetriveQuizInfo();
            }
        }
       
    }

    [Obsolete]
    void RetriveQuizInfo()
    {
        if (q <= QuizTotal)
        {
            // The quiz index is used twice in the key, so quiz 2 is read from StoryId-Quiz2-2.
            QuizInfoName = StoryId + "-Quiz"+ q.ToString() +"-"+ q.ToString();

            if (CallRetriveQuizInfo == 0)
            {
                Router.StoryLibary(StoryId, QuizInfoName).GetValueAsync().ContinueWith(

                Info => {

                    if (Info.IsCompleted)
                    {
                        QuizInfo = Info.Result.Value.ToString();

                    }
                });
            }

           Invoke("GotQuizInfo", 1);
        }
        else
        {
            DoneQuizInfoRetrive = true;

            DoneRetrive();
        }
    }

    [Obsolete]
    void GotQuizInfo()
    {

        TextLoadBar.GetComponent<Text>().text = "70%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.7f;

        if (String.IsNullOrEmpty(QuizInfo))
        {
            CallRetriveQuizInfo++;
            RetriveQuizInfo();
        }
        else
        {
            CallRetriveQuizInfo = 0;
            q++;
            PlayerPrefs.SetString(QuizInfoName , QuizInfo);//save for this quiz question sentence

            string[] subStrings = QuizInfo.Split('|');

            // A quiz entry needs at least three '|'-separated fields. The third names an audio
            // file unless it is empty or the text "null".
            if(subStrings[2] != "null" && !String.IsNullOrEmpty(subStrings[2]))
            {
                AudioFound++;
                AudioFileName = subStrings[2];
                DownloadAudio();
            }

            QuizInfo = null;
            RetriveQuizInfo();
        }
    }

    [Obsolete]
    public void DownloadAudio()
    {
        // The storage path is the bare file name, and the local copy adds ".wav" under
        // persistentDataPath.
        StorageReference pathReference = storage_ref.Child(AudioFileName);

        string Path = "file://" + Application.persistentDataPath + "/" + AudioFileName + ".wav";

        pathReference.GetFileAsync(Path, new StorageProgress<DownloadState>(state => {
        }), CancellationToken.None).ContinueWithOnMainThread(resultTask => {
            // The continuation runs on the main thread, so these counters and the flag are set on
            // the same thread that Update reads them on.
            if (!resultTask.IsFaulted && !resultTask.IsCanceled)
            {
                AudioDoneDownloded++;
                DoneStoryAudioUploade = true;
                Debug.Log("Download finished.");
            }
            // A failed file stops the download and shows the error, and the story does not open
            // with it missing.
            else
            {
                // CancelInvoke stops all pending polls of this component, so no further reads or
                // retries run after the error is shown.
                CancelInvoke();
                LoadBar.SetActive(false);
                IsStoryFound = false;
                GotStoryUpdateNo();
            }
        });
    }

    /// <summary>
    /// It is called after each finished download, after a zero quiz count and after the last quiz
    /// entry, and whichever of these comes last opens the scene. For example, with 3 audio files
    /// and 2 quizzes, it waits until DoneQuizInfoRetrive is true and AudioDoneDownloded reaches 3.
    /// </summary>
    void DoneRetrive()
    {
        if (DoneStoryInfoRetrive)
        {
            if (QuizTotal > 0)
            {
                if (DoneQuizInfoRetrive)
                {
                    if (AudioFound > 0)
                    {
                        if (AudioFound == AudioDoneDownloded) { PlayOnlineStoryScene(); }
                    }
                    else { PlayOnlineStoryScene(); }
                }
            }
            else
            {
                if (AudioFound > 0)
                {
                    if (AudioFound == AudioDoneDownloded) { PlayOnlineStoryScene(); }
                }
                else { PlayOnlineStoryScene(); }
            }
        }
    }

    void PlayOnlineStoryScene()
    {
        TextLoadBar.GetComponent<Text>().text = "100%";
        LoadBarFill.GetComponent<Image>().fillAmount = 1f;

        GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId = StoryId;
        // The new update number is stored only when the pages were downloaded, so a later tap with
        // the same server number opens the cached copy.
        if (!String.IsNullOrEmpty(StoryUpdateNo)) { PlayerPrefs.SetString(StoryId + "UpdateNo", StoryUpdateNo); }

        // StoryMood tells the loaded scene to play the online copy of the story.
        PlayerPrefs.SetString("StoryMood", "OnlinePlay");
        SceneManager.LoadSceneAsync("PlayOnlineStory");
    }
}
