/*
 * Compares the version string in the Firebase Realtime Database at AppVer/PCViewerAppVersion with
 * the built-in AppVer and shows UpdateBox when they differ.
 */
using Firebase.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class AppVerCheck : MonoBehaviour
{
    private string IsThereNetwork;
    string RetrivedAppVer ;
    protected string AppVer = "2";
    public GameObject UpdateBox;

    // Use this for initialization
    void Start()
    {
        // ContinueWithOnMainThread runs the callback on Unity's main thread, which the SetActive
        // call in NeedUpdate needs.
        Router.AppVer("PCViewerAppVersion").GetValueAsync().ContinueWithOnMainThread(Value =>
        {
            if (Value.IsCompleted && !Value.IsFaulted && !Value.IsCanceled)
            {
               RetrivedAppVer = Value.Result.Value.ToString();
             
                // The comparison is exact string equality, so "2.0" or " 2" counts as different; a
                // faulted or canceled read shows nothing.
                if(RetrivedAppVer == AppVer)
                {
               
                    Debug.Log("same");
                }
                else
                {
                    this.NeedUpdate();
                    Debug.Log("notsame");
                }
            }
        });
    }
    void NeedUpdate()
    {
        UpdateBox.SetActive(true);
    }
}
