///File contain functions to load the online Voc. Quiz that download successfully from the database
///Functions:
///1)Load()
///2)SetQuestionText
///3)SetQuestionAudio
///4)SetTextQuestionAnswers
///5)SetImageQuestionAnswers
///5)SetSortImageQuestionAnswers
///6)SetSortTextQuestionAnswers
///7)SetMainBoxTagText
///8)SetSubBoxTagText
///9)SetAssetImage
///10)SetMatchingWord
///11)SetMatchingImage
///12)DownloadAudio
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Storage;
using Firebase.Database;

 
//Script that allows to Load downloaded story Quiz
public class LoadOnlineQuiz : MonoBehaviour
{
    //General Variables
    public GameObject QuizzesParent;
    //Variable that allow access to the Quiz Audio
    private GameObject QuestionAudio;
    private string AudioFileName;
    private AudioSource AudioClipSourceObject;

    //Firebase reference for loading files
    Firebase.Storage.FirebaseStorage storage;
    Firebase.Storage.StorageReference storage_ref;

    //-----------------------------------------------
    //Loading the story Online Quiz Database
    
    void Start()
    {                   
        //Setting Firebase Storage reference 
        storage = Firebase.Storage.FirebaseStorage.DefaultInstance;
        storage_ref = storage.GetReferenceFromUrl("gs://YOUR_FIREBASE_STORAGE_BUCKET/");
    }

    //Function to read the downloaded story Quiz 1-by-1 from local storage and load it in the game
    [Obsolete]
    public void Load()
    {
         //Getting the current story reference
        GameObject storyQuiz = GameObject.FindGameObjectWithTag("Story");
        // The total is stored per story under the story object's name plus "QuizTotal". A missing
        // key reads as 0, so no quizzes are spawned.
        int quiztotal = PlayerPrefs.GetInt(storyQuiz.name +"QuizTotal");
        int QuizcounterLimit =0 ;
        // Quizzes are numbered from 1. The loop stops at the stored total, so a numbering gap
        // leaves a later quiz unread.
        for(int i = 0 ; i < quiztotal ; i++)// a variable to hold the number of Quiz available in the database
        {
            QuizcounterLimit++;//increment the number of quiz
            string QuizN = "Quiz" + QuizcounterLimit;
            Debug.Log(storyQuiz.name +"-"+ QuizN + "-" + QuizcounterLimit);
            // The key repeats the quiz number twice. For story "Story1" and quiz 2 it is
            // "Story1-Quiz2-2", so it must match the saving side exactly. A missing key gives an
            // empty string, whose type field matches no case below.
            string downloadedQuiz = PlayerPrefs.GetString(storyQuiz.name +"-"+ QuizN + "-" + QuizcounterLimit);//the string value of the downloaded quiz 
            Debug.Log(downloadedQuiz);
            // Fields are split on '|', so a saved question or answer text that contains '|' shifts
            // every later index for that quiz.
            string[]item = downloadedQuiz.Split('|');
            ///Variable that hold the spawn prefab use to spawn quiz in the game screen-----
            GameObject SpawnQuizPrefab = null;

                //Variable that hold question type of the read quiz 
                //which are used to control the loading format to read downloaded quiz based on quiz type and load it based on question schema
                switch (item[0])
                {
                    
                    // Field layout for this type: 0 type, 1 question, 2 audio name, 3..10 four
                    // status/text pairs, 11 right total, 12 wrong total.
                    case "TextMultiQuiz":
                    
                         //instantiate the TextMultiQuiz
                        SpawnQuizPrefab = Instantiate(Resources.Load("Quizzes/TextMultiQuiz") as GameObject);
                        // Setting parent this way keeps the world position, so the next line
                        // resets localPosition to the parent's own local position.
                        SpawnQuizPrefab.transform.parent = QuizzesParent.transform;
                        SpawnQuizPrefab.transform.localPosition = QuizzesParent.transform.localPosition;
                        // Every quiz type is scaled to 0.86 on all axes. Keep this in step with
                        // the other cases so the quizzes look the same.
                        SpawnQuizPrefab.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                        // The object is named "QuizN", for example "Quiz3", which is the name
                        // without the repeated number used in the stored key.
                        SpawnQuizPrefab.gameObject.name = QuizN;
                        //Data list in the order of  (end) limit,  (str)str: string data type
                        //QuestionText|QuestionAudio(n)|AnswerStatus|AnswerText|AnswerStatus|AnswerText|AnswerStatus|AnswerText
                        //QuestionText = String 
                        SetQuestionText(item[1],SpawnQuizPrefab);
                        //QuestionAudio = 6 end item 
                        SetQuestionAudio(6, item[2],SpawnQuizPrefab);//audio file name 

                        /// Load the 4 possible answers
                        int a = 3 ;//answerStatus
                        int b = 4 ; //answerName
                        // ax is the prefab child index of the answer box. The four answers go to
                        // children 2..5, and the audio holder is child 6.
                        int ax = 2 ;

                        // Each pass takes one status/text pair. Pass 0 uses child 2 with item[3]
                        // and item[4]; pass 3 uses child 5 with item[9] and item[10].
                        for (int i1 = 0; i1 < 4; i1++) 
                        {
                            SetTextQuestionAnswers(ax, item[a], item[b], SpawnQuizPrefab);
                            a = a + 2;
                            b = b + 2;
                            ax++;
                        }
                        //extra info
                        SpawnQuizPrefab.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = int.Parse(item[11]);
                        // int.Parse throws on empty or non-numeric text. The exception leaves
                        // Load, so no later quiz in the story is spawned.
                        SpawnQuizPrefab.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = int.Parse(item[12]);
                        break;

                    // This type uses the same layout as TextMultiQuiz, except that the odd-indexed
                    // answer fields hold "Category-Name" image keys instead of text.
                    case "ImageMultiQuiz":
                        //instantiate the ImageMultiQuiz
                        SpawnQuizPrefab = Instantiate(Resources.Load("Quizzes/ImageMultiQuiz") as GameObject);
                        SpawnQuizPrefab.transform.parent = QuizzesParent.transform;
                        SpawnQuizPrefab.transform.localPosition = QuizzesParent.transform.localPosition;
                        SpawnQuizPrefab.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                        SpawnQuizPrefab.gameObject.name = QuizN;
                        //Data list in the order of  (end) limit,  (str)str: string data type
                        //QuestionText|QuestionAudio(n)|AnswerStatus|AnswerImageName|AnswerStatus|AnswerImageName|AnswerStatus|AnswerImageName

                        SetQuestionText(item[1],SpawnQuizPrefab);
                    
                        //load audio
                        SetQuestionAudio(6, item[2],SpawnQuizPrefab);//audio file name 

                        int c = 3 ;//answerStatus
                        int d = 4 ; //answerName
                        int ax1 = 2 ;
                        // The four answer boxes are children 2..5, filled from item[3..10] in
                        // pairs, for example pass 2 gives child 4 with item[7] and item[8].
                        for (int i1 = 0; i1 < 4; i1++) 
                        {
                          
                            SetImageQuestionAnswers(ax1, item[c], item[d], SpawnQuizPrefab);
                            c = c + 2;
                            d = d + 2;
                            ax1++;
                        }

                        //extra info
                        SpawnQuizPrefab.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer = int.Parse(item[11]);
                        SpawnQuizPrefab.GetComponent<QuizRightAnswerTotal>().TotalWrongAnswer = int.Parse(item[12]);
                        break;
                        

                    // Field layout: 1 question, 2 audio, 3 box A name, 4 box A count, 5 box B
                    // name, 6 box B count, then five pairs from item[7] to item[16].
                    case "SortImageQuiz":
                        //instantiate the SortImageQuiz
                        SpawnQuizPrefab = Instantiate(Resources.Load("Quizzes/SortImageQuiz") as GameObject);
                        SpawnQuizPrefab.transform.parent = QuizzesParent.transform;
                        SpawnQuizPrefab.transform.localPosition = QuizzesParent.transform.localPosition;
                        SpawnQuizPrefab.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                        SpawnQuizPrefab.gameObject.name = QuizN;
                        // Child 1 is the question field. Locking it here and again in
                        // SetQuestionText keeps it read-only for the player.
                        SpawnQuizPrefab.transform.GetChild(1).GetComponent<InputField>().interactable=false;
                        //Data list in the order of  (end) limit,  (str)str: string data type
                        //QuestionText|QuestionAudio(n)|AnswerImageName|BoxName|AnswerImageName|BoxName|AnswerImageName|BoxName|AnswerImageName|BoxName|AnswerImageName|BoxName
                        SetQuestionText(item[1], SpawnQuizPrefab);
                    
                        //load audio
                        SetQuestionAudio(9, item[2], SpawnQuizPrefab);//audio file name

                        int e = 7 ;//answerName
                        int f = 8 ; //answerstatue
                        int ax2 = 4 ;
                        // Each pass passes item[e] as the box name and item[f] as the image key,
                        // so pass 0 uses child 4 with item[7] and item[8], and pass 4 uses child 8
                        // with item[15] and item[16].
                        for (int i1 = 0; i1 < 5; i1++) 
                        {
                            SetSortImageQuestionAnswers(ax2, item[e], item[f], SpawnQuizPrefab);
                            e = e + 2;
                            f = f + 2;
                            ax2++;
                        }
                        //get boxe sa and sb to set text values for each box
                        GameObject mBoxA = SpawnQuizPrefab.transform.GetChild(2).gameObject;
                        GameObject mBoxB = SpawnQuizPrefab.transform.GetChild(3).gameObject;
                        
                        //extra info
                        mBoxA.transform.GetChild(0).GetComponent<InputField>().text = item[3];
                        mBoxA.transform.GetChild(0).GetComponent<InputField>().interactable=false;
                        
                        mBoxB.transform.GetChild(0).GetComponent<InputField>().text = item[5];
                        mBoxB.transform.GetChild(0).GetComponent<InputField>().interactable=false;
                        //extra info
                        SpawnQuizPrefab.GetComponent<BoxItemTotal>().BoxATotalItem = int.Parse(item[4]);
                        SpawnQuizPrefab.GetComponent<BoxItemTotal>().BoxBTotalItem = int.Parse(item[6]);
                        mBoxA.transform.GetChild(1).gameObject.SetActive(false);
                        mBoxB.transform.GetChild(1).gameObject.SetActive(false);
                        
                        // The total is the sum of both box counts, for example 3 items in A and 2
                        // in B give 5. Both counts must parse, or Load stops here.
                        SpawnQuizPrefab.GetComponent<BoxItemTotal>().TotalBoxItems = int.Parse(item[4]) + int.Parse(item[6]);
                        break;

                    // Same layout and child indices as SortImageQuiz, with answer text in place of
                    // image keys.
                    case "SortTextQuiz":
                        //instantiate the SortTextQuiz 
                        SpawnQuizPrefab = Instantiate(Resources.Load("Quizzes/SortTextQuiz") as GameObject);
                        SpawnQuizPrefab.transform.parent = QuizzesParent.transform;
                        SpawnQuizPrefab.transform.localPosition = QuizzesParent.transform.localPosition;
                        SpawnQuizPrefab.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                        SpawnQuizPrefab.gameObject.name = QuizN;
                        SpawnQuizPrefab.transform.GetChild(1).GetComponent<InputField>().interactable=false;
                        //Data list in the order of  (end) limit,  (str)str: string data type
                        //QuestionText|QuestionAudio(n)|AnswerText|BoxName|AnswerText|BoxName|AnswerText|BoxName|AnswerText|BoxName|AnswerText|BoxName
                        SetQuestionText(item[1], SpawnQuizPrefab);
                     
                        //load audio
                        SetQuestionAudio(9, item[2], SpawnQuizPrefab);//audio file name 

                    
                        // Pass 0 reads the box name from item[7] and the text from item[8] into
                        // child 4. The last pass fills child 8 from item[15] and item[16].
                        int m = 7 ;//answerName
                        int n = 8 ; //answerstatue
                        int ax3 = 4 ;
                        for (int i1 = 0; i1 < 5; i1++) 
                        {
                            SetSortTextQuestionAnswers(ax3, item[m], item[n], SpawnQuizPrefab);
                            m = m + 2;
                            n = n + 2;
                            ax3++;
                        }
                        //get boxe sa and sb to set text values for each box
                        GameObject tBoxA = SpawnQuizPrefab.transform.GetChild(2).gameObject;
                        GameObject tBoxB = SpawnQuizPrefab.transform.GetChild(3).gameObject;

                        //extra info
                        tBoxA.transform.GetChild(0).GetComponent<InputField>().text = item[3];
                        tBoxA.transform.GetChild(0).GetComponent<InputField>().interactable=false;
                        
                        tBoxB.transform.GetChild(0).GetComponent<InputField>().text = item[5];
                        tBoxB.transform.GetChild(0).GetComponent<InputField>().interactable=false;
                        //extra info
                        SpawnQuizPrefab.GetComponent<BoxItemTotal>().BoxATotalItem = int.Parse(item[4]);
                        SpawnQuizPrefab.GetComponent<BoxItemTotal>().BoxBTotalItem = int.Parse(item[6]);
                        tBoxA.transform.GetChild(1).gameObject.SetActive(false);
                        tBoxB.transform.GetChild(1).gameObject.SetActive(false);
                        
                        // The total is the two parsed box counts added together, as in the image
                        // sort case.
                        SpawnQuizPrefab.GetComponent<BoxItemTotal>().TotalBoxItems = int.Parse(item[4]) + int.Parse(item[6]);
                        break;

                    // Field layout: 1 question, 2 audio, 3 question image key, 4 word, 5 word
                    // language. The audio holder is child 7.
                    case "WordToLetterQuiz":
                        //instantiate the WordToLetterQuiz 
                        SpawnQuizPrefab = Instantiate(Resources.Load("Quizzes/WordToLetterQuiz") as GameObject);
                        SpawnQuizPrefab.transform.parent = QuizzesParent.transform;
                        SpawnQuizPrefab.transform.localPosition = QuizzesParent.transform.localPosition;
                        SpawnQuizPrefab.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                        SpawnQuizPrefab.gameObject.name = QuizN;
                        SpawnQuizPrefab.transform.GetChild(1).GetComponent<InputField>().interactable=false;
                        //Data list in the order of  (end) limit,  (str)str: string data type
                        //QuestionText|QuestionAudio(n)|QuestionImageName(str)|QuestionText(str)|WordLanguage
                        
                        SetQuestionText(item[1],SpawnQuizPrefab);
                        //load audio
                        SetQuestionAudio(7, item[2],SpawnQuizPrefab);//audio file name

                        //Load the word text
                        SpawnQuizPrefab.transform.GetChild(3).GetComponent<InputField>().text=item[4];
                        
                        //Setting WordLanguage
                        SpawnQuizPrefab.GetComponent<SetLetters>().WordLanguage = item[5];
                        
                        //Load question image
                        SetAssetImage(SpawnQuizPrefab,item[3]);//question image
                        
                        break;
                    // Field layout: 1 question, 2 audio, 3/5/7 words, 4/6/8 image keys, 9 right
                    // total. The audio holder is child 5.
                    case "MatchImageToWord":
                        //instantiate the MatchImageToWord 
                        SpawnQuizPrefab = Instantiate(Resources.Load("Quizzes/MatchImageToWord") as GameObject);
                        SpawnQuizPrefab.transform.parent = QuizzesParent.transform;
                        SpawnQuizPrefab.transform.localPosition = QuizzesParent.transform.localPosition;
                        SpawnQuizPrefab.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                        SpawnQuizPrefab.gameObject.name = QuizN;
                        SpawnQuizPrefab.transform.GetChild(1).GetComponent<InputField>().interactable=false;
                        
                        //Data list in the order of  (end) limit,  (str)str: string data type
                        //QuestionText|QuestionAudio(n)|AnswerImageName|AnswerWord|AnswerImageName|AnswerWord|AnswerImageName|AnswerWord|TotalRight
                        
                        SetQuestionText(item[1],SpawnQuizPrefab);
                        //load audio
                        SetQuestionAudio(5, item[2],SpawnQuizPrefab);//audio file name 

                        //SetData
                        //Option1Image , Option1Word , Option2Image , Option2Word , Option3Image , Option3Word

                        // Load the image and word
                        SpawnQuizPrefab.GetComponent<CheckDoneQuiz>().QuizRightTotal = int.Parse(item[9]);
                        int U1 = 2 ;
                        int k = 3 ;
                        int k1 = 4 ;
                        // There are three passes over children 2..4, where word k and image k1 sit
                        // side by side. Pass 1, for example, uses child 3 with item[5] and
                        // item[6].
                        for (int i1 = 0; i1 <= 2; i1++) 
                        {
                            SetMatchingWord(item[k], U1, SpawnQuizPrefab);//load matching answers
                            SetMatchingImage(item[k1], U1, SpawnQuizPrefab);
                            k1 = k1 + 2;
                            k = k + 2;
                            // Only the pair box's own Image is hidden. Its word and picture
                            // children stay as set above.
                            SpawnQuizPrefab.transform.GetChild(U1).gameObject.GetComponent<Image>().enabled=false;//text view
                            U1++;
                        }
                    
                        break;
                    // Field layout: 1 question, 2 audio, 3..7 five main box texts, 8..17 five
                    // tag/text pairs for the sub boxes. The audio holder is child 4.
                    case "LinkWordsQuiz":
                        //instantiate the LinkWordsQuiz 
                        SpawnQuizPrefab = Instantiate(Resources.Load("Quizzes/LinkWordsQuiz") as GameObject);
                        SpawnQuizPrefab.transform.parent = QuizzesParent.transform;
                        SpawnQuizPrefab.transform.localPosition = QuizzesParent.transform.localPosition;
                        SpawnQuizPrefab.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                        SpawnQuizPrefab.gameObject.name = QuizN;
                        //Data list in the order of  (end) limit,  (str)str: string data type
                        //QuestionText|QuestionAudio(n)|MainBoxTags(str)|MainBoxText(str)|SubBoxTags(str)|SubBoxText(str)

                        //MainBoxTags
                        //SubBoxTags
                        SetSubBoxTagText(0, item[8], item[9], SpawnQuizPrefab);//load LinkTag and LinkName
                        SetSubBoxTagText(1, item[10], item[11], SpawnQuizPrefab);
                        SetSubBoxTagText(2, item[12], item[13], SpawnQuizPrefab);
                        SetSubBoxTagText(3, item[14], item[15], SpawnQuizPrefab);
                        SetSubBoxTagText(4, item[16], item[17], SpawnQuizPrefab);
                        // Main box options 0..4 take their text from item[3] to item[7], and each
                        // one that is filled sets its matching Q1..Q5 flag.
                        SetMainBoxTagText(0,item[3],SpawnQuizPrefab);
                        SetMainBoxTagText(1,item[4],SpawnQuizPrefab);
                        SetMainBoxTagText(2,item[5],SpawnQuizPrefab);
                        SetMainBoxTagText(3,item[6],SpawnQuizPrefab);
                        SetMainBoxTagText(4,item[7],SpawnQuizPrefab);
                        SpawnQuizPrefab.transform.GetChild(1).GetComponent<InputField>().interactable=false;
                        ///Load question
                        
                        SetQuestionText(item[1], SpawnQuizPrefab);
                        //load audio
                        SetQuestionAudio(4, item[2], SpawnQuizPrefab);//audio file name 
                        break;

                }
                // Each built quiz starts hidden. An unknown type leaves the prefab null, so that
                // quiz is skipped and its number yields no object.
                if(SpawnQuizPrefab!=null)
                    SpawnQuizPrefab.SetActive(false);
        }
         
    }

    //--------------------------------------------
    //Function to Set Quiz Question to the prefab quiz(for load Quiz form storage)
    public string SetQuestionText(string value, GameObject tmp) 
    {
        //get reference of the Question text box
        GameObject Question = tmp.transform.GetChild(1).gameObject;
        // An empty question falls back to a spoken-record prompt in the current language. Any
        // language other than Arabic or English keeps the prefab's own default text.
        if(string.IsNullOrEmpty(value))
        {
            string language = PlayerPrefs.GetString("CurrentLanguage");
            if(language == "Arabic")
            {   
                Question.GetComponent<InputField>().text = "استمع الى التسجيل الصوتي للسؤال";
            }
            else if(language== "English")
            {
                Question.GetComponent<InputField>().text = "Listen to the Question Record";
            }
            
        }
        else
        {
            Question.GetComponent<InputField>().text = value;
        }
        // The field is locked in every branch, including the fallback prompt.
        Question.GetComponent<InputField>().interactable = false;
        return null;
    }

    //--------------------------------------------
    //Function to Set Quiz Audio to the prefab quiz(for load Quiz form storage)
    [Obsolete]
    public string SetQuestionAudio(int AudioHolderNo, string value, GameObject tmp) 
    {
        // QuestionAudio, AudioFileName and AudioClipSourceObject are shared fields. DownloadAudio
        // reads them, so they must be set for this quiz right before that call.
        GameObject AudioHolder = tmp.transform.GetChild(AudioHolderNo).gameObject;
        //get reference of the question audio button
        QuestionAudio = AudioHolder.transform.GetChild(1).gameObject;

        Debug.Log(value.ToString());
        //if audio is empty leave it to default 
        if(value == "null" || string.IsNullOrEmpty(value))
        {
            //and don't display it on the prefab
            QuestionAudio.GetComponent<Image>().enabled = false;
            //Disabling Audio buttoms (Play/Save)
            QuestionAudio.GetComponent<RecordQuizButton>().IsThereAudioRecorded = false;
            Debug.Log("1");
        }
        else
        {
            AudioFileName = value;
            //getting AudioSource component
            AudioClipSourceObject = QuestionAudio.GetComponent<AudioSource>();
            // The clip is loaded from a local .wav named after this value, not from the storage
            // bucket.
            DownloadAudio();
            Debug.Log("2");
        }
        return null;
    }
    
  
    //--------------------------------------------
    //Function to Set Quiz Text Answer to the prefab quiz(for load Quiz form storage)
    public string SetTextQuestionAnswers(int AnserBoxHolderNumber, string AnswerStatus,string AnswerText, GameObject tmp) 
    {
        GameObject AnswerBox = tmp.transform.GetChild(AnserBoxHolderNumber).gameObject;
        
        //if your answer is missed
        if(string.IsNullOrEmpty(AnswerText))
        {
            if (AnswerStatus=="2")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Wrong";
            }
            else if (AnswerStatus=="1")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Right";
            }
            if (AnswerStatus=="0")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Null";
                AnswerBox.SetActive(false);
            }
            AnswerBox.SetActive(false);
        }
        else
        {
            //set the color of the image to white and enable the answer
            AnswerBox.GetComponent<Image>().color = new Color32(255,255,255,255);
            AnswerBox.GetComponent<AnswerQuestion>().enabled = true;
            
            ////Load the answer status
            if (AnswerStatus=="2")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Wrong";
            }
            else if (AnswerStatus=="1")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Right";
            }
            if (AnswerStatus=="0")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Null";
                // Status "0" hides the box even though it has text. The text is still written into
                // the now hidden box.
                AnswerBox.SetActive(false);
            }
            //set answer text
            GameObject text = AnswerBox.transform.GetChild(0).gameObject;
            text.GetComponent<InputField>().text = AnswerText;
            text.GetComponent<InputField>().enabled = false;
            // This clears the input field's placeholder child so no hint shows behind the loaded
            // answer.
            text.transform.GetChild(0).GetComponent<Text>().text = "";
            //disable play button
            AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
        }
        
        return null;
    }
    
    //--------------------------------------------
    //Function to Set Quiz Image Answer to the prefab quiz(for load Quiz form storage)
    public string SetImageQuestionAnswers(int AnserBoxHolderNumber, string AnswerStatus,string AnswerImageName, GameObject tmp) 
    {
        GameObject AssetImage = null ;
        //set AnswerStatus
        GameObject AnswerBox = tmp.transform.GetChild(AnserBoxHolderNumber).gameObject;
        //if your answerName is empty
        if(string.IsNullOrEmpty(AnswerImageName))
        {
            //Load the answer status
            if (AnswerStatus=="2")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Wrong";//set wrong  status
                //hide play buttom
                AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
            }
            if (AnswerStatus=="1")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Right";//set right status
                //hide play buttom
                AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
            }
            if (AnswerStatus=="0")
            {
                //set null status
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Null";
                //hide the answer
                AnswerBox.SetActive(false);
            }
            AnswerBox.SetActive(false);//delete answer if its empty 
            Debug.Log("delete");
        }
        else
        {
            // The key is split on '-', and only the first two parts are used. A key with no '-'
            // fails on arr[1]; "Animals-Cat-2" loads "Animals/Cat".
            string[] arr = AnswerImageName.Split('-');
            // An unlisted category leaves AssetImage null, so reading its sprite below throws for
            // status "1" or "2".
            switch (arr[0])//category pieprfab
            {
                case "Animals":
                    // Each category is a Resources folder of prefabs. Child 0 of a prefab must
                    // carry the Image whose sprite is shown.
                    AssetImage = Resources.Load<GameObject>("Animals/" + arr[1]).transform.GetChild(0).gameObject;
                    break;

                case "Transportations":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Transportations/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "ClassroomItem":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("ClassroomItem/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Houses":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Houses/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Character":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Character/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Furniture":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Furniture/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Electronics":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Electronics/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "KidToys":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("KidToys/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "LettersSymbols":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("LettersSymbols/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Plants":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Plants/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Sea":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Sea/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Tools":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Tools/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Weather":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Weather/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Food":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Food/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "HumenBody":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("HumenBody/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Sports":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Sports/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                
            }
            //set the color of the image to white and enable the answer
            AnswerBox.GetComponent<Image>().color = new Color32(255,255,255,255);
            AnswerBox.GetComponent<AnswerQuestion>().enabled = true;


            //Load the answer status
            if (AnswerStatus=="2")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Wrong";
                GameObject ans1 = AnswerBox.transform.GetChild(0).gameObject;//set the Image name answer
                // The full key is stored on the answer image, not just the name, so it can be
                // matched against the same format later.
                ans1.GetComponent<AnswerImageName>().AnswerImageTypeName = AnswerImageName;
                //load sprite from the prefab 
                ans1.GetComponent<Image>().sprite = AssetImage.GetComponent<Image>().sprite;
                // SetNativeSize sizes the image to the sprite's own pixel size rather than the
                // box's layout size.
                ans1.GetComponent<Image>().SetNativeSize();
                //disable play button
                AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
            }
            if (AnswerStatus=="1")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Right";
                GameObject ans = AnswerBox.transform.GetChild(0).gameObject;//set the Image name answer
                ans.GetComponent<AnswerImageName>().AnswerImageTypeName = AnswerImageName;
                //load sprite from the prefab 
                ans.GetComponent<Image>().sprite = AssetImage.GetComponent<Image>().sprite;
                ans.GetComponent<Image>().SetNativeSize();
                //disable play button
                AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
            }
            if (AnswerStatus=="0")
            {
                AnswerBox.GetComponent<AnswerQuestion>().AnswerStatus = "Null";
                AnswerBox.SetActive(false);
            }
        }
        return null;
    }
    
    //--------------------------------------------
    //Function to Set Quiz Sort Image Answer to the prefab quiz(for load Quiz form storage)
    public string SetSortImageQuestionAnswers(int AnserBoxHolderNumber, string AnswerBoxName,string AnswerImageName, GameObject tmp)
    {
        GameObject AssetImage = null ;
        GameObject AnswerBox = tmp.transform.GetChild(AnserBoxHolderNumber).gameObject;
        
        //if your answer is empty
        if(string.IsNullOrEmpty(AnswerImageName))
        {
            // With no image, the box is always hidden. Its button still gets the box name when one
            // is given.
            if(string.IsNullOrEmpty(AnswerBoxName))
            {
               AnswerBox.SetActive(false); 
            }
            else
            {
                GameObject Button = AnswerBox.transform.GetChild(1).gameObject;
                Button.GetComponent<SortQuizAnswerActionButton>().BoxName = AnswerBoxName;
                // Only the exact text "BoxA" maps to 1, so a differently cased name counts as the
                // second box.
                if(AnswerBoxName == "BoxA")
                {
                    Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 1;
                }
                else
                {
                    Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 2;
                }

                AnswerBox.GetComponent<Button>().enabled = false;
                //disable play button
                AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
            }
            AnswerBox.SetActive(false);//delete answer if its empty 
        }
        else 
        {
            // Image keys follow the same "Category-Name" rule as in SetImageQuestionAnswers.
            string[] arr = AnswerImageName.Split('-');
            switch (arr[0]) //categpry prefab
            {
                case "Animals":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Animals/" + arr[1]).transform.GetChild(0).gameObject;
                    break;

                case "Transportations":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Transportations/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "ClassroomItem":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("ClassroomItem/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Houses":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Houses/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Character":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Character/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Furniture":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Furniture/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Electronics":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Electronics/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "KidToys":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("KidToys/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "LettersSymbols":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("LettersSymbols/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Plants":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Plants/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Sea":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Sea/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Tools":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Tools/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Weather":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Weather/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Food":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Food/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "HumenBody":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("HumenBody/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                case "Sports":
                    //getting answer from preafab with same name
                    AssetImage = Resources.Load<GameObject>("Sports/" + arr[1]).transform.GetChild(0).gameObject;
                    break;
                    
            }
            // An image without a box name cannot be sorted, so the answer is hidden.
            if(string.IsNullOrEmpty(AnswerBoxName))
            {
             AnswerBox.SetActive(false);   
            }
            else
            {
                GameObject Button = AnswerBox.transform.GetChild(1).gameObject;
                Button.GetComponent<SortQuizAnswerActionButton>().BoxName = AnswerBoxName;
                if(AnswerBoxName == "BoxA")
                {
                    Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 1;
                }
                else
                {
                    Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 2;
                }

                //set the color of the image box to null
                AnswerBox.GetComponent<Image>().color = new Color(255f, 255f, 255f, 0f);
                GameObject ImageName = AnswerBox.transform.GetChild(0).gameObject;
                ImageName.GetComponent<AnswerImageName>().AnswerImageTypeName = AnswerImageName;

                ImageName.GetComponent<Image>().sprite = AssetImage.GetComponent<Image>().sprite;
                ImageName.GetComponent<Image>().SetNativeSize();
                //make the image fully visible
                ImageName.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
                
                //allow the answer to be dragged
                AnswerBox.GetComponent<SortQuizDrag>().AllowToDrag = true;
                AnswerBox.GetComponent<SortQuizDrag>().BoxName = AnswerBoxName;
                AnswerBox.GetComponent<Button>().enabled = false;
                //disable play button
                AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
            }
            
        }
        return null;
    }
    
    //--------------------------------------------
    //Function to Set Quiz Sort Text Answer to the prefab quiz(for load Quiz form storage)
    public string SetSortTextQuestionAnswers(int AnserBoxHolderNumber, string AnswerBoxName,string AnswerText, GameObject tmp) 
    {
        GameObject AnswerBox = tmp.transform.GetChild(AnserBoxHolderNumber).gameObject;
        
        //if your answer is missed
        if(string.IsNullOrEmpty(AnswerText))
        {
            
            if(string.IsNullOrEmpty(AnswerBoxName))
            {
               AnswerBox.SetActive(false);  
            }
            else
            {
                GameObject Button = AnswerBox.transform.GetChild(1).gameObject;
                Button.GetComponent<SortQuizAnswerActionButton>().BoxName = AnswerBoxName;
                if(AnswerBoxName == "BoxA")
                {
                    Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 1;
                }
                else
                {
                    Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 2;
                }
                //disable play button
                AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
              
            }
            AnswerBox.SetActive(false);  
        }
        else if(string.IsNullOrEmpty(AnswerBoxName))
        {
              AnswerBox.SetActive(false);  
        }
        else
        {
            GameObject Button = AnswerBox.transform.GetChild(1).gameObject;
            Button.GetComponent<SortQuizAnswerActionButton>().BoxName = AnswerBoxName;
            if(AnswerBoxName == "BoxA")
            {
                Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 1;
            }
            else
            {
                Button.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter = 2;
            }
            //set answer text
            AnswerBox.transform.GetChild(0).gameObject.GetComponent<InputField>().text = AnswerText;
            AnswerBox.transform.GetChild(0).gameObject.GetComponent<InputField>().interactable = false;
            // Dragging is enabled on the text field child, and the box name is copied to it so a
            // drop can be checked against the target box.
            AnswerBox.transform.GetChild(0).GetComponent<SortQuizDrag>().AllowToDrag = true;
            AnswerBox.transform.GetChild(0).GetComponent<SortQuizDrag>().BoxName = AnswerBoxName;

            //disable play button
            AnswerBox.transform.GetChild(1).gameObject.SetActive(false);
        }
        
        return null;
    }
    
    //--------------------------------------------
    //Function to Set Quiz Main Link Word Quiz Text Answer to the prefab quiz(for load Quiz form storage)
    public string SetMainBoxTagText(int CurrentOption, string LinkManBoxTextValue, GameObject tmp)
    {
        GameObject SubBox = tmp.transform.GetChild(3).gameObject;
        GameObject BoxList = SubBox.transform.GetChild(CurrentOption).gameObject;
        //Checking if the text is empty Disable the whole answer box
        if(string.IsNullOrEmpty(LinkManBoxTextValue))
        {
            BoxList.SetActive(false);
        }
        else
        {
            BoxList.transform.GetChild(0).GetComponent<InputField>().text = LinkManBoxTextValue;
            BoxList.transform.GetChild(0).GetComponent<InputField>().interactable = false;
            //disable play button
            BoxList.transform.GetChild(1).gameObject.SetActive(false);
            BoxList.transform.GetChild(2).gameObject.GetComponent<DragFishNet>().enabled =true;
            // Options 0..4 map to Q1HasText..Q5HasText. Other values set no flag.
            if(CurrentOption == 0)
            {
            tmp.GetComponent<MainTagHasText>().Q1HasText = true;
            }
            if(CurrentOption == 1)
            {
            tmp.GetComponent<MainTagHasText>().Q2HasText = true;
            }
            if(CurrentOption == 2)
            {
            tmp.GetComponent<MainTagHasText>().Q3HasText = true;
            }
            if(CurrentOption == 3)
            {
            tmp.GetComponent<MainTagHasText>().Q4HasText = true;
            }
            if(CurrentOption == 4)
            {
            tmp.GetComponent<MainTagHasText>().Q5HasText = true;
            }
        }
        return null;
    }

    //--------------------------------------------
    //Function to Set Quiz Sub Link Word Quiz Text Answer to the prefab quiz(for load Quiz form storage)
    public string SetSubBoxTagText(int CurrentOption,string LinkSubBoxTagValue, string LinkSubBoxTextValue, GameObject tmp) 
    {
        //get sub boxes reference 
        GameObject OptionBox = tmp.transform.GetChild(2).gameObject;
        GameObject Option = OptionBox.transform.GetChild(CurrentOption).gameObject;
        
        //Checking if the ForTag is empty Disable the whole answer box
        if(string.IsNullOrEmpty(LinkSubBoxTagValue) || LinkSubBoxTagValue == "Untagged")
        {
            Option.SetActive(false);
            Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().BoxName = "Untagged";
            Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().QuestionSwitchCounter = 1;            
        }
        else
        {
            // Unity only accepts tags defined in the project's tag list, so each saved tag such as
            // "BoxA" must exist there or this assignment throws.
            Option.tag = LinkSubBoxTagValue;
            //get the input field and set the text value in them 
            GameObject input = Option.transform.GetChild(0).gameObject;
            //set the input field text value and diable it
            input.GetComponent<InputField>().text = LinkSubBoxTextValue;
            input.GetComponent<InputField>().interactable = false;
            //Load the sub box ActionButton Controler text  
            if(LinkSubBoxTagValue == "BoxA")//boxA
            { 
                //Load the sub box main tags ActionButton Controler text  
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().BoxName = "BoxA";
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().QuestionSwitchCounter = 0;
            }
            else if(LinkSubBoxTagValue == "BoxB")//boxB
            {
                //Load the sub box main tags ActionButton Controler text  
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().BoxName = "BoxB";
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().QuestionSwitchCounter = 0;
            }
            else if(LinkSubBoxTagValue == "BoxC")//boxC
            {
                //Load the sub box main tags ActionButton Controler text  
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().BoxName = "BoxC";
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().QuestionSwitchCounter = 0;
            }
            else if(LinkSubBoxTagValue == "BoxD")//boxD
            {
                //Load the sub box main tags ActionButton Controler text  
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().BoxName = "BoxD";
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().QuestionSwitchCounter = 0;
            }
            else if(LinkSubBoxTagValue == "BoxE")//boxE
            {
                //Load the sub box main tags ActionButton Controler text  
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().BoxName = "BoxE";
                Option.transform.GetChild(1).GetComponent<LinkWordActionButton>().QuestionSwitchCounter = 0;
            }
        }
        
        // The action button is hidden in every case, whether the option was filled or skipped.
        Option.transform.GetChild(1).gameObject.SetActive(false);
        return null;
    }
    
    //--------------------------------------------
    //Function to Set the question image in the word to letter quiz 
    //prefab quiz(for load Quiz form storage)
    private void SetAssetImage(GameObject tmp, string AssetimageName)
    {
        GameObject QuestionImageBox = tmp.transform.GetChild(2).gameObject;
        GameObject AssetImage = null ; 
        string[] arr = AssetimageName.Split('-');
        switch (arr[0]) //category prefab
        {
            case "Animals":
                //Animals
                AssetImage = Resources.Load<GameObject>("Animals/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;

            case "Transportations":
                //Transportations
                AssetImage = Resources.Load<GameObject>("Transportations/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "ClassroomItem":
                //ClassroomItem
                AssetImage = Resources.Load<GameObject>("ClassroomItem/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Houses":
                //Houses
                AssetImage = Resources.Load<GameObject>("Houses/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Character":
                //Character
                AssetImage = Resources.Load<GameObject>("Character/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Furniture":
                //Furniture
                AssetImage = Resources.Load<GameObject>("Furniture/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Electronics":
                //Electronics
                AssetImage = Resources.Load<GameObject>("Electronics/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "KidToys":
                //KidToys
                AssetImage = Resources.Load<GameObject>("KidToys/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "LettersSymbols":
                //LettersSymbols
                AssetImage = Resources.Load<GameObject>("LettersSymbols/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Plants":
                //Plants
                AssetImage = Resources.Load<GameObject>("Plants/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Sea":
                //Sea
                AssetImage = Resources.Load<GameObject>("Sea/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Tools":
                //Tools
                AssetImage = Resources.Load<GameObject>("Tools/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Weather":
                //Weather
                AssetImage = Resources.Load<GameObject>("Weather/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Food":
                //Food
                AssetImage = Resources.Load<GameObject>("Food/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "HumenBody":
                //HumenBody
                AssetImage = Resources.Load<GameObject>("HumenBody/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
            case "Sports":
                //Sports
                AssetImage = Resources.Load<GameObject>("Sports/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;
        }
        
        GameObject ImgObject =  QuestionImageBox.transform.GetChild(0).gameObject;
        //make the image box transparent and the image visible
        QuestionImageBox.GetComponent<Image>().color = new Color(255f, 255f, 255f, 0f);
        ImgObject.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
        //load sprite from the prefab 
        ImgObject.GetComponent<Image>().sprite = AssetImage.GetComponent<Image>().sprite;
        ImgObject.GetComponent<Image>().SetNativeSize();
        //set imageName
        ImgObject.GetComponent<AnswerImageName>().AnswerImageTypeName = AssetimageName;
    }

    //--------------------------------------------
    //Function to Set Matching word image in the match image to word quiz 
    //prefab quiz(for load Quiz form storage) (This allows you to match image with its AnswerWord)
    private void SetMatchingWord(string WordValue, int WordBoxObject, GameObject tmp)
    {
        GameObject ANsForWordBox = tmp.transform.GetChild(WordBoxObject).gameObject;//set the answerBox
        GameObject AnsForWord = ANsForWordBox.transform.GetChild(0).gameObject;

        if (string.IsNullOrEmpty(WordValue) || WordValue == "Null")//if the value is empty or null delete it off the quiz
        {
            AnsForWord.SetActive(false);
            return;
        }

        //set word
        AnsForWord.GetComponent<InputField>().text = WordValue;
        AnsForWord.GetComponent<InputField>().interactable = false;
    }
    
    
    //Function to Set Matching word image in the match image to word quiz 
    //prefab quiz(for load Quiz form storage) (This allows you to match Word with its AnswerImage)
    //share the same functionality as SetImageQuestionAnswers
    private void SetMatchingImage(string WordImageValue, int WordBoxObject, GameObject tmp)
    {
        GameObject AssetImage = null ;
        //set the answerBox
        GameObject ANsForInputBox = tmp.transform.GetChild(WordBoxObject).gameObject;
        GameObject AnsForInput = ANsForInputBox.transform.GetChild(1).gameObject;
        //shoud delte the input field image box if its empty 
        if (string.IsNullOrEmpty(WordImageValue))
        {
            AnsForInput.SetActive(false);
            return;
        }

        // The key must contain '-' and an unlisted category leaves AssetImage null, as in
        // SetAssetImage.
        string[] arr = WordImageValue.Split('-');
        switch (arr[0])
        {
            case "Animals":

                AssetImage = Resources.Load<GameObject>("Animals/" + arr[1]).transform.GetChild(0).gameObject;//getting answer from preafab with same name
                break;

            case "Transportations":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Transportations/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "ClassroomItem":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("ClassroomItem/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Houses":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Houses/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Character":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Character/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Furniture":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Furniture/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Electronics":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Electronics/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "KidToys":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("KidToys/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "LettersSymbols":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("LettersSymbols/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Plants":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Plants/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Sea":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Sea/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Tools":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Tools/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Weather":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Weather/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Food":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Food/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "HumenBody":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("HumenBody/" + arr[1]).transform.GetChild(0).gameObject;
                break;
            case "Sports":
                //getting answer from preafab with same name
                AssetImage = Resources.Load<GameObject>("Sports/" + arr[1]).transform.GetChild(0).gameObject;
                break;
                
        }
        GameObject ImgObject =  AnsForInput.transform.GetChild(0).gameObject;
        //make the image box transparent and the image visible
        AnsForInput.GetComponent<Image>().color = new Color(255f, 255f, 255f, 0f);
        ImgObject.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
        //load sprite from the prefab 
        ImgObject.GetComponent<Image>().sprite = AssetImage.GetComponent<Image>().sprite;
        ImgObject.GetComponent<Image>().SetNativeSize();
        //disable the image button
        AnsForInput.GetComponent<Button>().interactable = false;
        //set the imageName 
        ImgObject.GetComponent<AnswerImageName>().AnswerImageTypeName = WordImageValue;
        
    }

    //--------------------------------------------
    //Function to Set the saved Audio file for sepecific prefab quiz(for load Quiz form storage)
    [Obsolete]
    public void DownloadAudio()
    { 
        
        //Getting wave file directory from local storage
        WWW www = new WWW(System.String.Format("file://{0}", Application.persistentDataPath + "/" + AudioFileName + ".wav"));
        //Setting clip name for easier access
        AudioClipSourceObject.clip = www.GetAudioClip(false,false);
        // The clip is named after the file, for example a file "q1" loaded from persistentDataPath
        // + "/q1.wav" gets the clip name "q1".
        AudioClipSourceObject.clip.name = AudioFileName;
        // The button is marked as having audio, which turns on play for the loaded clip.
        QuestionAudio.GetComponent<RecordQuizButton>().IsThereAudioRecorded = true;
    }
}
