/*
 * At start, asks the Android user for microphone permission if it has not already been granted.
 */
using UnityEngine;
using UnityEngine.Android;
public class RequestPermissionScript : MonoBehaviour
{

    void Start()
    {
        if (!Permission.HasUserAuthorizedPermission(Permission.Microphone))
        {
            Permission.RequestUserPermission(Permission.Microphone);
        }

    }
    
}
