/*
 * Rebuilds one story page from values saved in PlayerPrefs. Load takes the page currently selected
 * in OnlineCanvasProperties and walks that page's numbered element records. For each record it
 * instantiates a prefab from Resources, parents it, and applies position, scale, rotation, colour
 * or text through the string-to-vector helpers below. CleanAssetName hands the prefab name over
 * through the AssetName field, which each asset case reads right after calling it. Audio records
 * instead spawn a record button and start LoadSongCoroutine, which reads the audio fields set just
 * before it. DownloadAudio fetches a recording from Firebase Storage through storage_ref, so Start
 * must have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Storage;
using Firebase.Extensions;
using Firebase;
using Firebase.Database;

public class LoadOnlineStory : MonoBehaviour
{
    /// <summary>
    /// Written by CleanAssetName and read right after by each asset case to build the Resources
    /// path; it holds only the most recently cleaned name.
    /// </summary>
    string AssetName;
    /// <summary>
    /// Set together by the Audio case in Load and read by DownloadAudio and LoadSongCoroutine; the
    /// coroutine reads them only after its yield, not when it starts.
    /// </summary>
    string AudioFileName;
    GameObject AudioObject;
    AudioSource AudioClipSourceObject;
    
    Firebase.Storage.FirebaseStorage storage;
    /// <summary>
    /// Root reference that DownloadAudio builds its child file paths from; it stays null until
    /// Start has run.
    /// </summary>
    Firebase.Storage.StorageReference storage_ref;

    /// <summary>
    /// Runs once before the first frame; DownloadAudio dereferences storage_ref, so it depends on
    /// this having happened.
    /// </summary>
    void Start()
    {
        // Get a reference to the storage service, using the default Firebase App
        storage = FirebaseStorage.DefaultInstance;

        // Create a storage reference from our storage service
        storage_ref = storage.GetReferenceFromUrl("gs://your-project-id.appspot.com/");
    }

    /// <summary>
    /// C# gives no obsolete warnings for obsolete members used inside an obsolete member, so this
    /// covers the call to the WWW-based LoadSongCoroutine; callers of Load get the warning instead.
    /// </summary>
    [Obsolete]
    public void Load()
    {
        // The story id is the Stories object's name and the page is CurentPage, so callers must
        // set CurentPage to the page to restore before calling; only that page's elements are
        // rebuilt.
        string StoryId = GameObject.Find("Stories").GetComponent<OnlineStoriesProperties>().Story.name;
        int canvasOrder = GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().CurentPage;
        string canvasId = GameObject.Find("KidCanvases").GetComponent<OnlineCanvasProperties>().KidCanvases[canvasOrder].name;
        // GetInt returns 0 for a missing key, so a page with no saved count still runs the loop
        // once, for index 0.
        int numberOfElementInCanvasId = PlayerPrefs.GetInt(StoryId +"-"+ canvasId);
        // The bound is inclusive: a stored count of 2 reads the keys ending in -0, -1 and -2,
        // three records in all.
        for (var i = 0; i <= numberOfElementInCanvasId; i++)
        {
            // Each record is one '|'-separated string whose field 0 selects the case below. A
            // missing key yields an empty string, Split then gives one empty field, no case
            // matches, and nothing is created for that index.
            string[] spellPrefsData = PlayerPrefs.GetString(StoryId + "-" + canvasId + "-" + i.ToString()).Split('|');
            // The same key, for example "12-Canvas1-0", is also the audio file name for Audio
            // records.
            string currentElementKey = StoryId + "-" + canvasId + "-" + i.ToString();
            GameObject tmp = null;
            switch (spellPrefsData[0])
            {
               // Asset records need at least five fields: category, prefab name, position, scale
               // and rotation, and the category is also the Resources folder. Position and
               // rotation go on the instance root, while scale goes on its first child, so each
               // prefab needs at least one child. SetParent with false keeps the saved values as
               // local values under AssetsGroup.
               case "Transportations":
                    CleanAssetName(spellPrefsData[1]);
                    // Resources.Load returns null if the folder has no prefab of that name;
                    // Instantiate then throws, and the rest of this page's records are not loaded.
                    tmp = Instantiate(Resources.Load("Transportations/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2],tmp);
                    GameObject tmpTra = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpTra);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                // Same steps as Transportations with only the Resources folder changed; every case
                // from here through Sports follows this pattern.
                case "Animals":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Animals/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpAni = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpAni);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Character":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Character/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpCha = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpCha);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "ClassroomItem":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("ClassroomItem/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpClas = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpClas);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Houses":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Houses/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpHou = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpHou);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Furniture":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Furniture/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpFur = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpFur);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Electronics":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Electronics/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpEle = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpEle);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "KidToys":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("KidToys/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpKid = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpKid);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "LettersSymbols":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("LettersSymbols/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpLet = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpLet);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Plants":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Plants/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpPla = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpPla);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Sea":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Sea/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpSea = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpSea);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Tools":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Tools/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpToo = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpToo);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Weather":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Weather/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpWea = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpWea);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Food":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Food/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpFood = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpFood);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "HumenBody":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("HumenBody/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpHum = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpHum);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                case "Sports":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Sports/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpSpo = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpSpo);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    Debug.Log("tb");
                    break;
                // BubbleBox loads from the LettersSymbols folder and reads two extra fields: 5 is
                // a colour code without '#', 6 is the text. Such records need at least seven
                // fields, even when the text is empty.
                case "BubbleBox":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("LettersSymbols/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("AssetsGroup").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    GameObject tmpBub = tmp.transform.GetChild(0).gameObject;
                    ScaleStringToVector(spellPrefsData[3], tmpBub);
                    RotStringToEulerAngles(spellPrefsData[4], tmp);
                    // The input field is the first child of the scaled child, two levels below the
                    // root.
                    GameObject tmInput = tmpBub.transform.GetChild(0).gameObject;
                    // With empty text the input keeps its prefab state and no colour is applied.
                    if (!string.IsNullOrEmpty(spellPrefsData[6]))
                    {
                        tmInput.SetActive(true);
                        tmInput.GetComponent<InputField>().text = spellPrefsData[6];
                        Text tmText = tmInput.transform.GetChild(0).gameObject.GetComponent<Text>();
                        Color col;
                        // The colour is applied only if ColorUtility accepts the code; for example
                        // "FF0000" becomes "#FF0000", which is red. Otherwise the text keeps its
                        // prefab colour.
                        if (ColorUtility.TryParseHtmlString("#" + spellPrefsData[5], out col))
                        {
                            tmText.color = col;
                        }
                    }
                    Debug.Log("tb");
                    break;
                // Text records hold position, scale, colour and text in fields 1 to 4. They are
                // parented to the page canvas itself, found by its name, rather than to
                // AssetsGroup.
                case "Text":
                    tmp = Instantiate(Resources.Load("InputFieldTextEditable2") as GameObject);
                    tmp.transform.SetParent(GameObject.Find(canvasId).transform, false);
                    TextPosStringToVector(spellPrefsData[1],tmp);
                    ScaleStringToVector(spellPrefsData[2], tmp);
                    ColorCodeStringToTextColor(spellPrefsData[3],tmp);
                    TextStringToText(spellPrefsData[4],tmp);
                    Debug.Log("tb");
                    break;
                case "Audio":
                    // Audio records use only field 0; the button's layout comes from the screen
                    // aspect ratio, not from saved values.
                    tmp = Instantiate(Resources.Load("OnlineRecordButton") as GameObject);
                    tmp.transform.SetParent(GameObject.Find(canvasId).transform, false);
                    // At exactly 1.9 the first branch wins; a 16:9 screen (about 1.78) takes the
                    // second branch and a 19.5:9 screen (about 2.17) the first.
                    if (Camera.main.aspect >= 1.9f)
                    {
                        tmp.transform.localPosition = new Vector3(-538, 115, 0);
                        tmp.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    } else if (Camera.main.aspect <= 1.9f)
                    {
                        tmp.transform.localPosition = new Vector3(-346, 116, 0);
                        tmp.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    }
                    // The coroutine loads persistentDataPath/<key>.wav and expects the file to be
                    // there already, since this case does not call DownloadAudio.
                    AudioFileName = currentElementKey;
                    AudioObject = tmp;
                    AudioClipSourceObject = tmp.GetComponent<AudioSource>();
                    StartCoroutine(LoadSongCoroutine());
                    Debug.Log("tb");
                    break;
                // Background records use only fields 1 and 2; they go under BGPosition with a
                // fixed scale and no saved rotation.
                case "Background":
                    CleanAssetName(spellPrefsData[1]);
                    tmp = Instantiate(Resources.Load("Background/" + AssetName) as GameObject);
                    tmp.transform.SetParent(GameObject.Find("BGPosition").transform, false);
                    PosStringToVector(spellPrefsData[2], tmp);
                    tmp.transform.localScale = new Vector3(0.3844748f, 0.3844748f, 0.3844748f);
                    Debug.Log("tb");
                    break;
            }
        } // for each element in canvasId
    }//Load
    /// <summary>
    /// Keeps the text before the first '(', so an instance name like "Tree(Clone)" maps back to the
    /// prefab "Tree"; a name without '(' comes back whole. The result is both stored in AssetName
    /// and returned, and Load uses only the field.
    /// </summary>
    public string CleanAssetName(string value)
    {
        string[] allParts = value.Split('(');
        AssetName = allParts[0];
        return allParts[0];
    }//CleanAssetName
    /// <summary>
    /// Same parsing and effect as PosStringToVector; Load uses it for Text records.
    /// </summary>
    public Vector3 TextPosStringToVector(string value, GameObject tmp)
    {
        // Parsed with the invariant culture, as the values are saved with '.' whatever the locale.
        value = value.Trim(new Char[] { '(', ')' });
        value = value.Replace(" ", String.Empty);
        var parts = value.Split(',');
        tmp.transform.localPosition = new Vector3(
        float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// Expects text such as "(x, y, z)": parentheses are trimmed from both ends, spaces removed,
    /// and the rest split on commas. For "(1.5, -2, 0)" this gives "1.5,-2,0" and a localPosition
    /// of (1.5, -2, 0). Fewer than three parts throw IndexOutOfRangeException, a non-number throws
    /// FormatException, and extra parts are ignored. The returned vector is a second parse of the
    /// same values.
    /// </summary>
    public Vector3 PosStringToVector(string value,GameObject tmp)
    {
        value = value.Trim(new Char[] { '(', ')' });
        value = value.Replace(" ", String.Empty);
        var parts = value.Split(',');
        tmp.transform.localPosition = new Vector3(
        float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));

    }//pos
    /// <summary>
    /// Parses like PosStringToVector but sets localScale; Load passes the first child for asset
    /// records and the root for Text records.
    /// </summary>
    public Vector3 ScaleStringToVector(string value, GameObject tmp)
    {
        value = value.Trim(new Char[] { '(', ')' });
        value = value.Replace(" ", String.Empty);
        var parts = value.Split(',');
        tmp.transform.localScale = new Vector3(
        float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));
    }//scale
    /// <summary>
    /// Parses like PosStringToVector and sets localEulerAngles, in degrees, on the object passed.
    /// </summary>
    public Vector3 RotStringToEulerAngles(string value, GameObject tmp)
    {
        value = value.Trim(new Char[] { '(', ')' });
        value = value.Replace(" ", String.Empty);
        var parts = value.Split(',');
        tmp.transform.localEulerAngles = new Vector3(
        float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture),
        float.Parse(parts[1], CultureInfo.InvariantCulture),
        float.Parse(parts[2], CultureInfo.InvariantCulture));

    }//EulerAngles
    /// <summary>
    /// Writes the value into the object's InputField; the method always returns null and Load
    /// ignores the result.
    /// </summary>
    public Text TextStringToText(string value, GameObject tmp)
    {
        tmp.GetComponent<InputField>().text = value;
        return null;
    }//TextStringToText
    /// <summary>
    /// Colours the Text on the object's first child, with value being a hex code without '#'. If
    /// parsing fails the text colour stays as it was, but col is still returned.
    /// </summary>
    public Color ColorCodeStringToTextColor(string value, GameObject tmp)
    {
        Text tmText = tmp.transform.GetChild(0).gameObject.GetComponent<Text>();
        Color col;
        if (ColorUtility.TryParseHtmlString("#" + value, out col))
        {
            tmText.color = col;
        }
        return col;
    }//ColorCodeStringToTextColor

    /// <summary>
    /// Downloads the file stored under AudioFileName at the storage root and then plays it with
    /// LoadSongCoroutine. The continuation runs on Unity's main thread, which StartCoroutine
    /// requires. A faulted or cancelled download ends without any message.
    /// </summary>
    [Obsolete]
    public void DownloadAudio()
    {
        // Create a reference child to file
        Firebase.Storage.StorageReference islandRef = storage_ref.Child(AudioFileName);
        // GetFileAsync writes to this path, the same one LoadSongCoroutine builds and reads.
        var LocalFile = ("file://" + Application.persistentDataPath + "/" + AudioFileName + ".wav");

        // Download to the local filesystem

        var file = islandRef.GetFileAsync(LocalFile);

        file.ContinueWithOnMainThread(task => {
            if (!task.IsFaulted && !task.IsCanceled)
            {
                StartCoroutine(LoadSongCoroutine());
            }
        });
    }

    /// <summary>
    /// Loads persistentDataPath/&lt;AudioFileName&gt;.wav through WWW and waits for it across
    /// frames. It then assigns the clip to the stored AudioSource and plays it.
    /// </summary>
    [Obsolete]
    IEnumerator LoadSongCoroutine()
    {
        string savePath =  string.Format("file://{0}", Application.persistentDataPath + "/" + AudioFileName + ".wav");
        WWW www =
             new WWW(savePath);
        yield return www;
        // The arguments ask for a clip that is neither 3D nor streamed, so the whole file is
        // loaded before use.
        AudioClipSourceObject.clip = www.GetAudioClip(false, false);
        AudioClipSourceObject.clip.name = AudioFileName;
        // The button's Image becomes fully transparent (alpha 0) but stays active, and its
        // OnlinRecord component gets IsPlayMood set.
        Color col = AudioObject.GetComponent<Image>().color;
        col.a = 0;
        AudioObject.GetComponent<Image>().color = col;
        AudioObject.GetComponent<OnlinRecord>().IsPlayMood = true;
        // Mutes the AudioSource on the object named "Kids Ident_D" before this clip starts.
        // GameObject.Find returns null when no such active object exists, and the GetComponent
        // call then throws.
        GameObject.Find("Kids Ident_D").GetComponent<AudioSource>().mute = true;
        AudioClipSourceObject.Play();
    }
}//LoadOnlineStory
