/*
 * Each frame starts a read of the IsThereUpdate database node and, once a completed read has
 * stored the string "True", loads the UpdateNotification scene.
 */
using UnityEngine;
using Firebase.Database;
using UnityEngine.SceneManagement;

public class CheckUpdate : MonoBehaviour {
    private string IsThereUpdateValue;

    // Use this for initialization
    void Start()
    {
        
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        Router.CheckAppUpdate().GetValueAsync().ContinueWith(Task =>
        {
            // A missing node or failed read leaves the last stored value in place.
            if (Task.IsCompleted && !Task.IsFaulted && !Task.IsCanceled && Task.Result.Exists)
            {
                IsThereUpdateValue = Task.Result.Value.ToString();

            }



        });
        // The callback only stores the string; the scene load happens here in Update, on a frame
        // after the read that set it.
        if(IsThereUpdateValue == "True") {
            SceneManager.LoadScene("UpdateNotification");
        }
    }
}
