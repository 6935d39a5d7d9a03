/*
 * Downloads an online story by ID into PlayerPrefs and audio files, then opens it. A click checks
 * the ID against the library list and the user's saved IDs, then starts a chain of steps. The
 * Retrive methods send a database read and schedule their Got method, which stores the value or,
 * if it has not arrived, calls the Retrive method again without a new read. Steps run cover info,
 * update number, page count, page item counts, item info, quiz total and quiz info, starting audio
 * downloads along the way. DoneRetrive saves the ID and loads the play scene once all parts are
 * done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Database;
using Firebase.Storage;
using Firebase;
using Firebase.Extensions;
using System;

public class SearchOnlineStory : MonoBehaviour
{

    /// <summary>
    /// Shown for the language in PlayerPrefs "CurrentLanguage"; only "Arabic" and "English" select
    /// a page or message, and other values leave both unchanged.
    /// </summary>
    public GameObject LoadingPageArbic;
    public GameObject LoadingPageEnglish;
    public GameObject ErrorBox;
    /// <summary>
    /// LoadBarFill's Image fill and TextLoadBar's text show progress in fixed steps: 5, 7, 30, 70,
    /// 90 and 100 percent.
    /// </summary>
    public GameObject LoadBar;
    public GameObject LoadBarFill;
    public GameObject TextLoadBar;
    /// <summary>
    /// Shown once the ID checks pass, and hidden on save, failure or cancel.
    /// </summary>
    public GameObject CancleSearchButton;

    public Text ErrorText;

    public InputField SearchInput;
    /// <summary>
    /// Parsed page count; the string StoryTotalPages holds the raw value until it arrives.
    /// </summary>
    private int StoryToatalPages;
    private int TotalCanvasItem;
    /// <summary>
    /// Zero-based page index, so the page name uses j + 1; it runs through StoryToatalPages
    /// inclusive.
    /// </summary>
    private int j;
    /// <summary>
    /// One-based item index within the current page; MoveToNextCanves sets it back to 1.
    /// </summary>
    private int k = 1;
    private int CurrentCanvas;
    /// <summary>
    /// One-based quiz index; reset with the page and item counters at each search.
    /// </summary>
    private int q = 1;
    private int AudioFound;
    private int AudioDoneDownloded;
    private int QuizTotal;
    /// <summary>
    /// Retry counters: zero means the step's read has not been sent, so the Retrive method sends
    /// it; the Got method raises the counter on each empty check, so later calls only wait. The
    /// per-item and per-page steps set it back to 0 after each value.
    /// </summary>
    private int CallRetriveCoverInfo;
    private int CallRetriveStoryUpdateNo;
    private int CallRetriveStoryCanvasToatal;
    private int CallRetriveCanvasTotalItem;
    private int CallRetriveCanvasItemsInfo;
    private int CallRetriveQuizTotal;
    private int CallRetriveQuizInfo;
    /// <summary>
    /// Cleared at each search, so every search counts its own misses.
    /// </summary>
    private bool FoundIds = false;
    /// <summary>
    /// Set in database callbacks and acted on in Update.
    /// </summary>
    private bool CallCheckIsUserOnlineStoriedId = false;
    private bool CallNotFound = false;
    /// <summary>
    /// DoneStoryAudioUploade marks a finished audio download; the two other Done flags mark that
    /// text and quiz info are complete, which DoneRetrive requires.
    /// </summary>
    private bool DoneStoryAudioUploade = false;
    private bool DoneStoryInfoRetrive = false;
    private bool DoneQuizInfoRetrive = false;
    /// <summary>
    /// Raw read results; null or empty means not arrived yet, which is what the Got methods check.
    /// </summary>
    private string StoryCoverInfoData;
    public string StoryId;
    private string StoryUpdateNo;
    private string StoryTotalPages;
    private string QuizInfo;
    private string CanvasName;
    private string TotalCanvasItemString;
    private string CanvasNameItemName;
    private string CanvasNameItemInfo;
    private string QuizInfoName;
    /// <summary>
    /// Name of the audio file being started; DownloadAudio reads it at once, so the next item may
    /// overwrite it.
    /// </summary>
    private string AudioFileName;
    private string QuizTotalString;

    Firebase.Storage.FirebaseStorage storage;
    Firebase.Storage.StorageReference storage_ref;

    // Start is called before the first frame update
    void Start()
    {
        // Bucket root reference; DownloadAudio resolves each audio file name as a child of it.
        storage = FirebaseStorage.DefaultInstance;
        storage_ref = storage.GetReferenceFromUrl("gs://YOUR_FIREBASE_BUCKET.appspot.com/");
    }

    public void Update()
    {
        // Database callbacks only set these flags; each is handled here on the next enabled frame
        // and then cleared, so it runs once.
        if (CallCheckIsUserOnlineStoriedId)
        {
            CheckIsUserOnlineStoriedId();
            CallCheckIsUserOnlineStoriedId = false;
        }
        if (CallNotFound)
        {
            NoStoryFound();
            CallNotFound = false;
        }
        if (DoneStoryAudioUploade)
        {
            // Each file is counted in its download callback, on the main thread; the flag only has
            // DoneRetrive compare the counts again.
            DoneRetrive();
            DoneStoryAudioUploade = false;
        }
    }
    //this function to retrive a story from the cloud
    public void OnMouseDown()
    {
        // Zero counters let every step send its first read again for this search.
        CallRetriveCoverInfo = 0;
        CallRetriveStoryUpdateNo = 0;
        CallRetriveStoryCanvasToatal = 0;
        CallRetriveCanvasTotalItem = 0;
        CallRetriveCanvasItemsInfo = 0;
        CallRetriveQuizTotal = 0;
        CallRetriveQuizInfo = 0;
        TextLoadBar.GetComponent<Text>().text = "0%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0;
        DoneStoryAudioUploade = false;
        DoneStoryInfoRetrive = false;
        DoneQuizInfoRetrive = false;
        FoundIds = false;
        // Cancel turns the script off; a new search turns it on again and starts from the first
        // page, item and quiz, with no value or count left from the earlier download.
        this.enabled = true;
        j = 0;
        k = 1;
        q = 1;
        AudioFound = 0;
        AudioDoneDownloded = 0;
        StoryCoverInfoData = StoryUpdateNo = StoryTotalPages = TotalCanvasItemString = CanvasNameItemInfo = QuizTotalString = QuizInfo = null;

        var CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
        // Uppercased, so only database keys stored in upper case can match.
        StoryId = SearchInput.text.ToUpper();
        Debug.Log(StoryId);
        // An empty, blank or "." ID stops here with a prompt and no read.
        if (string.IsNullOrWhiteSpace(StoryId) || StoryId == ".")
        {
            ErrorBox.SetActive(true);
            if (CurrentLanguage == "Arabic")
            {
                ErrorText.text = "اكتب رمز القصة";
            }
            else if (CurrentLanguage == "English")
            {
                ErrorText.text = "Write Story ID Number";
            }
        }
        else
        {
            ErrorText.text = "";
            LoadBar.SetActive(true);
            if (CurrentLanguage == "Arabic")
            {
                LoadingPageArbic.SetActive(true);
            }
            else if (CurrentLanguage == "English")
            {
                LoadingPageEnglish.SetActive(true);
            }
            Debug.Log("Clicked");
            // Reads the whole list of library IDs and looks for a key equal to the ID.
            Router.StoryLibaryID().GetValueAsync().ContinueWithOnMainThread(task =>
            {
                if (task.IsCompleted && !task.IsFaulted && !task.IsCanceled)
                {
                    DataSnapshot dataSnapshot = task.Result;
                    // Counts keys that miss before any match; reaching the child count means none
                    // matched. With keys A, B, C and ID "D" it goes 1, 2, 3, and at C 3 equals the
                    // count, so CallNotFound is set. With ID "B", A counts 1, B sets FoundIds, and
                    // C is no longer counted.
                    int forintot = 0;
                    foreach (var ids in dataSnapshot.Children)
                    {
                        if (ids.Key.ToString() == StoryId)
                        {
                            FoundIds = true;
                            Debug.Log("found id");

                            // Handled in Update, which checks the user's own list before anything
                            // is downloaded.
                            CallCheckIsUserOnlineStoriedId = true;
                        }
                        else
                        {
                            if (!FoundIds)
                            {
                                forintot += 1;
                                Debug.Log("count");
                            }
                            if (forintot == dataSnapshot.ChildrenCount)
                            {
                                FoundIds = true;
                                CallNotFound = true;
                                Debug.Log("did not found id");
                            }
                        }
                    }
                }
                else if (task.IsFaulted || task.IsCanceled)
                {
                    ErrorBox.SetActive(true);
                    if (CurrentLanguage == "Arabic")
                    {
                        ErrorBox.SetActive(true);
                        ErrorText.text = "يجب الاتصال بالانترنت للبحث عن القصة";
                    }
                    else if (CurrentLanguage == "English")
                    {
                        ErrorBox.SetActive(true);
                        ErrorText.text = "Must connect to the internet to search for a story";
                    }
                    LoadBar.SetActive(false);
                    if (CurrentLanguage == "Arabic")
                    {
                        LoadingPageArbic.SetActive(false);
                    }
                    else if (CurrentLanguage == "English")
                    {
                        LoadingPageEnglish.SetActive(false);
                    }
                }
                return;
            });
        }
    }

    /// <summary>
    /// Shows the not-found message and hides the loading view; the page and text change only for
    /// Arabic or English.
    /// </summary>
    void NoStoryFound()
    {
        var CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
        ErrorBox.SetActive(true);
        LoadBar.SetActive(false);
        if (CurrentLanguage == "Arabic")
        {
            LoadingPageArbic.SetActive(false);
            ErrorText.text = "لايوجد  قصة بهذا الرمز";
        }
        else if (CurrentLanguage == "English")
        {
            LoadingPageEnglish.SetActive(false);
            ErrorText.text = "No Story With This ID";
        }
    }

    public void CheckIsUserOnlineStoriedId()
    {
        // The holder is the '+'-joined list SaveIdToHolder writes, such as "A1+B2"; a match means
        // the story is already stored, and nothing is read.
        var getUserOnlineStoiresId = PlayerPrefs.GetString("UserOnlineStoriesIdHolder");
        var stringOnlinestoriesids = getUserOnlineStoiresId.Split('+');
        foreach (var id in stringOnlinestoriesids)
        {
            if (id == StoryId)
            {
                StoryOnlineAvaliableError();
                return;
            }
        }
        // The ID is new to this user, so the download chain starts with the cover info.
        CancleSearchButton.SetActive(true);
        RetriveCoverInfo();
        Debug.Log("check user stories id");
    }

    private void StoryOnlineAvaliableError()
    {
        var CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
        ErrorBox.SetActive(true);
        LoadBar.SetActive(false);
        if (CurrentLanguage == "Arabic")
        {
            LoadingPageArbic.SetActive(false);
            ErrorText.text = "تم تحميل القصة مسبقا";
        }
        else if (CurrentLanguage == "English")
        {
            LoadingPageEnglish.SetActive(false);
            ErrorText.text = "Story Already Downloaded";
        }
    }

    public void RetriveCoverInfo()
    {
        TextLoadBar.GetComponent<Text>().text = "5%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.05f;
        if (CallRetriveCoverInfo == 0)
        {
            // Result lands on the main thread; GotCoverInfo checks for it after 1 second and polls
            // again each second until it is set. A read that fails or finds no cover info stops
            // the download with the error.
            Router.StoryLibary(StoryId, StoryId + "CoverInfo").GetValueAsync().ContinueWithOnMainThread(Info =>
            {
                if (Info.IsCompleted && !Info.IsFaulted && !Info.IsCanceled && Info.Result.Exists)
                {
                    //the retrived cover info of the story
                    StoryCoverInfoData = Info.Result.Value.ToString();
                }
                else { DownloadFailed(); }
            });
        }
        Invoke("GotCoverInfo", 1f);
    }
    void GotCoverInfo()
    {
        if (string.IsNullOrEmpty(StoryCoverInfoData))
        {
            CallRetriveCoverInfo += 1;
            RetriveCoverInfo();
        }
        else
        {
            //store story info
            PlayerPrefs.SetString(StoryId + "CoverInfo", StoryCoverInfoData);
            Debug.Log("5");
            RetriveStoryUpdateNo();
        }
    }
    public void RetriveStoryUpdateNo()
    {
        TextLoadBar.GetComponent<Text>().text = "7%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.07f;
        if (CallRetriveStoryUpdateNo == 0)
        {
            // ContinueWith may run off the main thread; the continuation only writes
            // StoryUpdateNo, which GotStoryUpdateNo reads on the main thread a second later.
            Router.StoryUpdateTimes(StoryId, "UpdateNumber").GetValueAsync().ContinueWith(Info =>
            {
                if (Info.IsCompleted)
                {
                    StoryUpdateNo = Info.Result.Value.ToString();
                }
            });
        }
        Invoke("GotStoryUpdateNo", 1f);
    }
    void GotStoryUpdateNo()
    {
        if (string.IsNullOrEmpty(StoryUpdateNo))
        {
            CallRetriveStoryUpdateNo += 1;
            RetriveStoryUpdateNo();
        }
        else
        {
            // Stored under the ID plus "UpdateNo".
            PlayerPrefs.SetString(StoryId + "UpdateNo", StoryUpdateNo);
            RetriveStoryCanvasToatal();
        }
    }
    private void RetriveStoryCanvasToatal()
    {
        if (CallRetriveStoryCanvasToatal == 0)
        {
            // The key equal to the ID itself holds the page count.
            Router.StoryLibary(StoryId, StoryId).GetValueAsync().ContinueWith(Info =>
            {
                if (Info.IsCompleted)
                {
                    StoryTotalPages = Info.Result.Value.ToString();
                }
            });
        }
        // This check waits 4 seconds, where the other steps wait 1 or 2.
        Invoke("GotCanvasToatal", 4f);
    }
    void GotCanvasToatal()
    {
        TextLoadBar.GetComponent<Text>().text = "30%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.3f;
        if (string.IsNullOrEmpty(StoryTotalPages))
        {
            CallRetriveStoryCanvasToatal += 1;
            RetriveStoryCanvasToatal();
        }
        else
        {
            // int.Parse expects a whole number; for example "3" stores 3 under the key equal to
            // the ID and starts the per-page count loop at j = 0.
            StoryToatalPages = int.Parse(StoryTotalPages);
            PlayerPrefs.SetInt(StoryId, StoryToatalPages);
            RetriveCanvasTotalItem();
        }
    }
    void RetriveCanvasTotalItem()
    {
        // j runs from 0 through StoryToatalPages, naming pages j + 1: with 3 pages it reads
        // ID-Canvas1 through ID-Canvas4.
        if (j <= StoryToatalPages)
        {
            CurrentCanvas = j;
            CurrentCanvas += 1;
            Debug.Log(CurrentCanvas);
            CanvasName = (StoryId + "-Canvas" + CurrentCanvas.ToString()).ToString();
            Debug.Log(CanvasName);
            if (CallRetriveCanvasTotalItem == 0)
            {
                Router.StoryLibary(StoryId, CanvasName).GetValueAsync().ContinueWith(Info =>
                {
                    if (Info.IsCompleted)
                    {
                        //if canvas has anything
                        if (Info.Result.Exists)
                        {
                            Debug.Log("there");
                            TotalCanvasItemString = Info.Result.Value.ToString();
                        }
                        //if canvas has nothing
                        else
                        {
                            Debug.Log("not there");
                            // A missing page counts as "0", so the check still gets a value and
                            // moves on.
                            TotalCanvasItemString = "0";
                        }
                    }
                });
            }
            Invoke("GotCanvasTotalPages", 1f);
            Debug.Log("GotCanvasTotalPages");
        }
        else
        {
            // Reset so the item pass starts again at the first page.
            j = 0;
            CurrentCanvas = 0;
            RetriveCanvasItemsInfo();
        }
    }
    void GotCanvasTotalPages()
    {
        if (string.IsNullOrEmpty(TotalCanvasItemString))
        {
            CallRetriveCanvasTotalItem += 1;
            RetriveCanvasTotalItem();
        }
        else
        {
            // Cleared so the next page sends a fresh read and waits for its own count.
            CallRetriveCanvasTotalItem = 0;
            j += 1;
            TotalCanvasItem = int.Parse(TotalCanvasItemString);
            TotalCanvasItemString = null;
            // Stored under the page name, such as ID-Canvas2, for the item pass to read back.
            PlayerPrefs.SetInt(CanvasName, TotalCanvasItem);
            Debug.Log(CanvasName + TotalCanvasItem);
            Debug.Log(PlayerPrefs.GetInt(CanvasName).ToString());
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
            CurrentCanvas += 1;
            CanvasName = (StoryId + "-Canvas" + CurrentCanvas.ToString()).ToString();
            // Uses the count stored in the previous pass, so no read is needed for it; a page with
            // 0 items goes straight to the next page.
            int totalItems = PlayerPrefs.GetInt(CanvasName);
            if (k <= totalItems)
            {
                // Item keys are the page name, a dash and k, for example ID-Canvas2-3.
                CanvasNameItemName = (CanvasName + "-" + k.ToString()).ToString();
                if (CallRetriveCanvasItemsInfo == 0)
                {
                    Router.StoryLibary(StoryId, CanvasNameItemName).GetValueAsync().ContinueWith(Info =>
                    {
                        if (Info.IsCompleted)
                        {
                            CanvasNameItemInfo = Info.Result.Value.ToString();
                        }
                    });
                }
                // The previous item's value is cleared, so this check waits for the new read.
                Invoke("GotCanvasItemInfo", 2f);
            }
            else
            {
                MoveToNextCanves();
            }
        }
        else if(j > StoryToatalPages)
        {
            RetriveQuizTotal();
        }
    }

    [Obsolete]
    void GotCanvasItemInfo()
    {
        if (string.IsNullOrEmpty(CanvasNameItemInfo))
        {
            CallRetriveCanvasItemsInfo += 1;
            RetriveCanvasItemsInfo();
        }
        else
        {
            CallRetriveCanvasItemsInfo = 0;
            k += 1;
            PlayerPrefs.SetString(CanvasNameItemName, CanvasNameItemInfo);
            Debug.Log(CanvasNameItemName + CanvasNameItemInfo);
            Debug.Log(PlayerPrefs.GetString(CanvasNameItemName).ToString());
            // Item info is '|'-separated; an "Audio" first field has the file name in the second,
            // so "Audio|name" starts a download of name.
            var TypeDetails = CanvasNameItemInfo.Split('|');
            if (TypeDetails[0] == "Audio")
            {
                // Counted before the download starts, so DoneRetrive waits for it to finish.
                AudioFound += 1;
                AudioFileName = TypeDetails[1];
                DownloadAudio();
            }
            // Cleared so the next item's check waits for its own value.
            CanvasNameItemInfo = null;
            RetriveCanvasItemsInfo();
        }
    }
    
    [Obsolete]
    void MoveToNextCanves()
    {
        k = 1;
        j += 1;
        RetriveCanvasItemsInfo();
    }
    void RetriveQuizTotal()
    {
        TextLoadBar.GetComponent<Text>().text = "70%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.7f;
        // The quiz count sits under the ID plus "QuizTotal".
        var quizTotalKey = (StoryId + "QuizTotal").ToString();
        if (CallRetriveQuizTotal == 0)
        {
            Router.StoryLibary(StoryId, quizTotalKey).GetValueAsync().ContinueWith(Info =>
            {
                if (Info.IsCompleted)
                {
                    QuizTotalString = Info.Result.Value.ToString();
                    QuizTotal = int.Parse(QuizTotalString);
                }
            });
        }
        Debug.Log("got quiz");
        Invoke("GotQuizTotal", 1f);
    }
    void GotQuizTotal()
    {
        if (string.IsNullOrEmpty(QuizTotalString))
        {
            CallRetriveQuizTotal+=1;
            RetriveQuizTotal();
        }
        else
        {
            PlayerPrefs.SetInt(StoryId + "QuizTotal", QuizTotal);
            // Text info is complete; with no quizzes DoneRetrive may save now, otherwise it also
            // waits for DoneQuizInfoRetrive.
            DoneStoryInfoRetrive = true;
            if (QuizTotal == 0)
            {
                DoneRetrive();
            }
            else
            {
                //proceed to get the quiz infro from the cloud
                RetriveQuizInfo();
            }
        }
    }

    [Obsolete]
    void RetriveQuizInfo()
    {
        if (q <= QuizTotal)
        {
            // Quiz keys repeat q, so q = 2 gives ID-Quiz2-2.
            QuizInfoName = (StoryId + "-Quiz" + q.ToString() + "-" + q.ToString()).ToString();
            if (CallRetriveQuizInfo == 0)
            {
                Router.StoryLibary(StoryId, QuizInfoName).GetValueAsync().ContinueWith(Info =>
                {
                    if (Info.IsCompleted)
                    {
                        QuizInfo = Info.Result.Value.ToString();
                    }
                });
            }
            Invoke("GotQuizInfo", 1f);
        }
        else
        {
            // Past the last quiz, this check saves if all audio is done; downloads that end later
            // run it again through Update.
            DoneQuizInfoRetrive = true;
            DoneRetrive();
        }
    }
    [Obsolete]
    void GotQuizInfo()
    {
        if (string.IsNullOrEmpty(QuizInfo))
        {
            CallRetriveQuizInfo+=1;
            RetriveQuizInfo();
        }
        else
        {
            CallRetriveQuizInfo = 0;
            q += 1;
            PlayerPrefs.SetString(QuizInfoName, QuizInfo);
            Debug.Log(QuizInfoName + QuizInfo);
            Debug.Log(PlayerPrefs.GetString(QuizInfoName).ToString());
            var TypeDetails = QuizInfo.Split('|');
            // Expects at least three '|' fields; the third names the quiz audio unless it is
            // "null" or empty.
            if (TypeDetails[2] != "null" && !string.IsNullOrEmpty(TypeDetails[2])) 
            {
                AudioFound += 1;
                AudioFileName = TypeDetails[2];
                DownloadAudio();
            }
            QuizInfo = null;
            RetriveQuizInfo();
        }
    }

    [Obsolete]
    public void DownloadAudio()
    {
        //get the audio file from clouad
        if (string.IsNullOrEmpty(AudioFileName) || !IsInsideFolder(Application.persistentDataPath, AudioFileName + ".wav"))
        {
            Debug.Log("Audio file name is not valid.");
            return;
        }
        Firebase.Storage.StorageReference pathReference = storage_ref.Child(AudioFileName);
        string PathAndFile = "file://" + Application.persistentDataPath + "/" + AudioFileName + ".wav";
        // The progress callback is empty, so no per-file progress is shown.
        pathReference.GetFileAsync(PathAndFile, new Firebase.Storage.StorageProgress<Firebase.Storage.DownloadState>(state =>
        {
        }), System.Threading.CancellationToken.None)
        .ContinueWithOnMainThread(resultTask =>
        {
            // A failed download is never counted, so the story is not saved; it stops the
            // download with the error.
            if (!resultTask.IsFaulted && !resultTask.IsCanceled)
            {
                AudioDoneDownloded += 1;
                DoneStoryAudioUploade = true;
                Debug.Log("Download finished.");
            }
            else { DownloadFailed(); }
        });
    }
    /// <summary>
    /// Stops the download and asks for the internet, as a failed search does.
    /// </summary>
    void DownloadFailed()
    {
        var CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
        // Stops pending Got checks so no further step runs.
        CancelInvoke();
        CancleSearchButton.SetActive(false);
        ErrorBox.SetActive(true);
        LoadBar.SetActive(false);
        if (CurrentLanguage == "Arabic")
        {
            LoadingPageArbic.SetActive(false);
            ErrorText.text = "يجب الاتصال بالانترنت للبحث عن القصة";
        }
        else if (CurrentLanguage == "English")
        {
            LoadingPageEnglish.SetActive(false);
            ErrorText.text = "Must connect to the internet to search for a story";
        }
    }
    /// <summary>
    /// GetFullPath resolves segments such as "..", and the root gets one trailing separator so a
    /// sibling such as /data/app2 does not pass as inside /data/app. For example "../x.wav"
    /// resolves above the root and returns false.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string fileName)
    {
        string root = System.IO.Path.GetFullPath(baseFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        string full = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, fileName));
        return full.StartsWith(root, StringComparison.Ordinal);
    }
    /// <summary>
    /// Saves only when text info is done, quiz info too if there are quizzes, and found audio
    /// equals finished downloads. With 2 audio files and 1 finished it waits; the second download's
    /// flag makes Update call it again. It is also called at the end of the text or quiz steps,
    /// which covers downloads that ended first.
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
                        if (AudioFound == AudioDoneDownloded)
                        {
                            SaveIdToHolder();
                        }
                    }
                    else
                    {
                        SaveIdToHolder();
                    }
                }
            }
            else
            {
                if (AudioFound > 0)
                {
                    if (AudioFound == AudioDoneDownloded)
                    {
                        SaveIdToHolder();
                    }
                }
                else
                {
                    SaveIdToHolder();
                }
            }
        }


    }
    void SaveIdToHolder()
    {
        CancleSearchButton.SetActive(false);
        TextLoadBar.GetComponent<Text>().text = "90%";
        LoadBarFill.GetComponent<Image>().fillAmount = 0.9f;
        //save id to user's story so they can access it 
        var GetCurrentString = PlayerPrefs.GetString("UserOnlineStoriesIdHolder");
        // The first ID is stored alone and later ones are appended after '+', for example "A1"
        // then "A1+B2", the form CheckIsUserOnlineStoriedId splits.
        if (string.IsNullOrEmpty(GetCurrentString))
        {
            PlayerPrefs.SetString("UserOnlineStoriesIdHolder", StoryId);
        }
        else
        {
            var newString = GetCurrentString + "+" + StoryId;
            PlayerPrefs.SetString("UserOnlineStoriesIdHolder", newString);
        }
        //register the download of the story
        Router.OtherStoriesDownload(PlayerPrefs.GetString("UserEmailId"), StoryId).SetValueAsync(StoryId);

        PlayOnlineStory();
    }
    void PlayOnlineStory()
    {
        TextLoadBar.GetComponent<Text>().text = "100%";
        LoadBarFill.GetComponent<Image>().fillAmount = 1f;
        // Needs an object named StoryIds with an OnlineLoadedStory component, which is handed the
        // ID.
        GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId = StoryId;
        //update to play online story
        PlayerPrefs.SetString("StoryMood", "OnlinePlay");
        SceneManager.LoadSceneAsync("PlayOnlineStory");
    }
    public void CancleOnlineStorySearch()
    {
        var CurrentLanguage = PlayerPrefs.GetString("CurrentLanguage");
        // Hides the loading view without an error; values already stored in PlayerPrefs are not
        // removed here.
        CancleSearchButton.SetActive(false);
        LoadBar.SetActive(false);
        if (CurrentLanguage == "Arabic")
        {
            LoadingPageArbic.SetActive(false);
        }
        else if (CurrentLanguage == "English")
        {
            LoadingPageEnglish.SetActive(false);
        }
        // Disabling stops Update from handling flags, and the scheduled steps are cancelled.
        this.enabled = false;
        CancelInvoke();
    }
}
