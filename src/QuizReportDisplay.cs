/*
 * Builds a per-student quiz report for one story from Firebase. OnMouseDown clears old rows, takes
 * the story id from the grandparent's name, and raises NoRecordFound or GenerateReport. Update
 * then advances one stage per flag. It first loads ids into IdArray, then fetches each name with a
 * fixed 3 s wait, and then fetches both attempt totals with a 2 s wait, adding one table row per
 * student. Callbacks and Invoke calls raise the next flag, so the stages run in sequence and only
 * the counters j, i and k link them.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Database;
using Firebase.Extensions;

public class QuizReportDisplay : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from MenuObjectsRefrance.
    /// </summary>
    GameObject LoadPageEnglish;
    GameObject LoadPageArabic;
    GameObject QuizReportHolder;
    GameObject QuizReportScroll;
    GameObject QuizReportRawsPanel;
    GameObject ErrorMessage;
    GameObject ErrorMessageText;
    GameObject TableRawl;
    /// <summary>
    /// Raised by OnMouseDown's callback once the story has at least one answer record.
    /// </summary>
    public bool GenerateReport = false;
    /// <summary>
    /// Stage flags: each is raised by a callback or an Invoke and cleared by Update after it acts
    /// once.
    /// </summary>
    bool GotRecordInfo = false;
    bool CheckEqualTotal = false;
    bool CheckNameEqualTotal = false;
    bool GetAttempInfo = false;
    bool NoRecordFound = false;
    /// <summary>
    /// 1-based row counter: odd rows use WhiteRaw and even rows BlueRaw, so row 1 is white and row
    /// 2 blue.
    /// </summary>
    private int NumberOfRaws = 1;
    private int StudentsTotal;
    /// <summary>
    /// j counts stored ids, i counts stored names and k counts built rows; OnMouseDown resets them
    /// only when old rows exist.
    /// </summary>
    private int j = 0;
    private int i = 0;
    private int k = 0;
    string StoryId;
    string StudentName;
    string StudentAnswerAttemp1Total;
    string StudentAnswerAttemp2Total;
    string TotalQuizStory;
    /// <summary>
    /// One row per student; column 0 is the id key, 1 the name, 2 and 3 the attempt 1 and 2 totals.
    /// </summary>
    string[,] IdArray;

    void Start()
    {
        // Requires an active object named "ObjectsRefrence" when this component starts.
        LoadPageEnglish = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().EnglishLoadingPage;
        LoadPageArabic = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().ArabicLoadingPage;
        QuizReportHolder = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().QuizReportHolder;
        QuizReportScroll = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().QuizReportScroll;
        QuizReportRawsPanel = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().QuizReportRawsPanel;
        ErrorMessage = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().ErrorMessage;
        ErrorMessageText = GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().ErrorMessageText;
    }
    void Update()
    {
        if (NoRecordFound)
        {
            QuizReportHolder.SetActive(false);
            var Language = PlayerPrefs.GetString("CurrentLanguage");
            if (Language == "Arabic")
            {
                ErrorMessageText.GetComponent<UnityEngine.UI.Text>().text = "لم يتم الحصول على اي سجل";
                LoadPageArabic.SetActive(false);
            }
            else if (Language == "English")
            {
                ErrorMessageText.GetComponent<UnityEngine.UI.Text>().text = "No Record Found";
                LoadPageEnglish.SetActive(false);
            }
            // The message box opens for any language, but its text and loading page change only
            // for Arabic or English.
            ErrorMessage.SetActive(true);
            NoRecordFound = false;
        }

        if (GenerateReport == true)
        {
            // Cleared at once so the fetches start only once per request.
            GenerateReport = false;
            // The story's quiz count becomes the denominator of each row's attempt labels, for
            // example "7/10".
            Router.StoryLibary(StoryId, StoryId + "QuizTotal").GetValueAsync().ContinueWith(GetStoryTotal =>
            {
                if (GetStoryTotal.IsCompleted)
                {
                    TotalQuizStory = (GetStoryTotal.Result.Value).ToString();
                }
            });



            // On the main thread, so Update never sees the ids half stored.
            Router.CheckTotalStudentAnswer(StoryId).GetValueAsync().ContinueWithOnMainThread(GetID =>
            {

                if (GetID.IsCompleted)
                {


                    DataSnapshot getDataFromFirebase1 = GetID.Result;
                    Debug.Log("2");
                    StudentsTotal = (int)getDataFromFirebase1.ChildrenCount;
                    // Each child key of the answer set is one student.
                    IdArray = new string[getDataFromFirebase1.ChildrenCount, 4];

                    foreach (var selectedDetails in getDataFromFirebase1.Children)
                    {
                        Debug.Log("3");
                        // Keeps writes inside IdArray, since j runs up to the child count.
                        if (j != getDataFromFirebase1.ChildrenCount)
                        {
                            IdArray[j, 0] = selectedDetails.Key.ToString();
                            Debug.Log(IdArray[j, 0] + "StudentQuizID");
                            j++;
                            // Each stored id asks Update to check whether all ids have arrived.
                            CheckEqualTotal = true;
                            Debug.Log("9");
                        }
                    }
                }
            });
        }
        if (CheckEqualTotal == true)
        {
            // All ids stored: move on to fetching names.
            if (j == StudentsTotal)
            {
                GotRecordInfo = true;
                Debug.Log("move");

            }
            CheckEqualTotal = false;
        }
        if (GotRecordInfo)
        {
            if (i < StudentsTotal)
            {

                // Fetches one name per pass; WaitingNameValue stores it after a fixed 3 s and
                // raises GotRecordInfo for the next student. The name is cleared first, so a
                // missing or slower reply leaves the row's name empty, not the previous one's.
                StudentName = null;
                Router.StudentIdName(IdArray[i, 0], "StudentName").GetValueAsync().ContinueWith(GetStudentName =>
                {
                    Debug.Log("3.1");
                    if (GetStudentName.IsCompleted)
                    {
                        StudentName = (GetStudentName.Result.Value).ToString();
                        Debug.Log(StudentName);

                    }
                }

            );
                // The name is stored after a fixed delay rather than on reply.
                Invoke("WaitingNameValue", 3f);

            }
            else
            {
                // When i reaches StudentsTotal, the name stage hands over to the attempt stage.
                CheckNameEqualTotal = true;
            }
            GotRecordInfo = false;
        }
        if (CheckNameEqualTotal == true)
        {
            if (i == StudentsTotal)
            {
                GetAttempInfo = true;
                Debug.Log("move");

            }
            CheckNameEqualTotal = false;


        }


        if (GetAttempInfo == true)
        {

            if (k < StudentsTotal)
            {
                string StuID = IdArray[k, 0];
                // Both totals are cleared, so a reply that has not arrived leaves the label as "/"
                // plus the total, not the previous student's score.
                StudentAnswerAttemp1Total = StudentAnswerAttemp2Total = null;

                // Both reads start together; WaitingAttempValue stores whatever has arrived after
                // 2 s.
                Router.StudentQuizAnswerAttemp(StoryId, StuID, "AnswerAttemp1Total").GetValueAsync().ContinueWith(Value1 =>
                {
                    StudentAnswerAttemp1Total = (Value1.Result.Value).ToString();
                });

                Router.StudentQuizAnswerAttemp(StoryId, StuID, "AnswerAttemp2Total").GetValueAsync().ContinueWith(Value2 =>
                {
                    StudentAnswerAttemp2Total = (Value2.Result.Value).ToString();
                });

                Invoke("WaitingAttempValue", 2f);
            }
            else
            {
                // Every row is built, so the loading page is hidden.
                var Language = PlayerPrefs.GetString("CurrentLanguage");
                if (Language == "Arabic")
                {
                    LoadPageArabic.SetActive(false);
                }
                else if (Language == "English")
                {
                    LoadPageEnglish.SetActive(false);
                }

                // Scrolling is turned on only for more than 6 students; with 6 or fewer the panel
                // stays fixed.
                if (StudentsTotal > 6)
                {
                    QuizReportScroll.GetComponent<ScrollRect>().enabled = true;
                }



            }

            GetAttempInfo = false;

        }
    }

    /// <summary>
    /// Stores the name for student i, advances i and re-raises GotRecordInfo, so the next Update
    /// fetches the following student.
    /// </summary>
    public void WaitingNameValue()
    {
        IdArray[i, 1] = StudentName;
        Debug.Log(IdArray[i, 1] + "StudentName");
        i++;
        GotRecordInfo = true;
    }
    /// <summary>
    /// Builds the table row for student k from the totals fetched two seconds earlier, then
    /// re-raises GetAttempInfo for the next student.
    /// </summary>
    public void WaitingAttempValue()
    {
        IdArray[k, 2] = StudentAnswerAttemp1Total;
        IdArray[k, 3] = StudentAnswerAttemp2Total;
        Debug.Log(IdArray[k, 2] + "StudentAnswerAttemp1Total");
        Debug.Log(IdArray[k, 3] + "StudentAnswerAttemp2Total");
        if (NumberOfRaws % 2 == 0)
        {
            TableRawl = Instantiate(Resources.Load("QuizReport/BlueRaw") as GameObject);

        }
        else
        {
            TableRawl = Instantiate(Resources.Load("QuizReport/WhiteRaw") as GameObject);


        }
        // With worldPositionStays false, the row keeps its prefab layout values relative to the
        // panel.
        TableRawl.transform.SetParent(GameObject.Find("QuizReportRawsPanel").transform, false);
        // The prefab's children 0 to 3 are filled in order: id, name, attempt 1 and attempt 2.
        TableRawl.transform.GetChild(0).GetComponent<Text>().text = IdArray[k, 0];//ID
        TableRawl.transform.GetChild(1).GetComponent<Text>().text = IdArray[k, 1];//NAME
        TableRawl.transform.GetChild(2).GetComponent<Text>().text = IdArray[k, 2] + "/" + TotalQuizStory;//ATTEMP1
        TableRawl.transform.GetChild(3).GetComponent<Text>().text = IdArray[k, 3] + "/" + TotalQuizStory;//ATTEMP2
        NumberOfRaws++;
        k++;
        GetAttempInfo = true;
    }

    /// <summary>
    /// Starts a report for the story this button belongs to.
    /// </summary>
    public void OnMouseDown()
    {

        var Language = PlayerPrefs.GetString("CurrentLanguage");
        if (Language == "Arabic")
        {
            LoadPageArabic.SetActive(true);
        }
        else if (Language == "English")
        {
            LoadPageEnglish.SetActive(true);
        }

        QuizReportHolder.SetActive(true);

        if (QuizReportRawsPanel.transform.childCount > 0)
        {
            // Destroy takes effect at frame end, so childCount stays fixed and every old row is
            // removed.
            for (int i = 0; i < QuizReportRawsPanel.transform.childCount; i++)
            {
                Destroy(QuizReportRawsPanel.transform.GetChild(i).gameObject);
            }
            j = 0;
            // After the loop, i is the field again, so the name counter restarts with j and k.
            i = 0;
            k = 0;
            NumberOfRaws = 1;
        }
        // The story id is the name of this object's grandparent.
        GameObject ScrollParent = transform.parent.gameObject.transform.parent.gameObject;


        StoryId = ScrollParent.name;
        Debug.Log(StoryId);




        // Reads the answer set first only to decide between the error message and a full report.
        Router.CheckTotalStudentAnswer(StoryId).GetValueAsync().ContinueWith(Value =>
        {

            if (Value.IsCompleted)
            {
                // An empty answer set, or a read that failed, shows the "no record" message instead
                // of building a table.
                if (Value.IsFaulted || Value.IsCanceled || Value.Result.ChildrenCount.ToString() == "0")
                {
                    NoRecordFound = true;
                    Debug.Log("NoRecordFound");
                    return;
                }

                GenerateReport = true;
                Debug.Log("GenerateReport");
            }
        });
    }
}
