/*
 * Plays the AudioSource on the scene object named ClickButtons when this object's collider is
 * clicked.
 */
using UnityEngine;

public class ClickButtons : MonoBehaviour {
    private void Start()
    {

    }
    private void Update()
    {
        
    }
    public void OnMouseDown()
    {
        GameObject.Find("ClickButtons").GetComponent<AudioSource>().Play();
    }


}
