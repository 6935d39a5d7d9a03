/*
 * Holds a public IsThereNetwork string that starts as "Yes"; the class has no behaviour of its
 * own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckInternetAvalabilty : MonoBehaviour {
    public string IsThereNetwork = "Yes";
}
