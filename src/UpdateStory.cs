/*
 * An empty MonoBehaviour component named UpdateStory, with no members.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase.Database;
using Firebase.Storage;
using Firebase;

public class UpdateStory : MonoBehaviour
{
}
