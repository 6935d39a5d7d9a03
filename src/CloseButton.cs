/*
 * Plays the AudioSource of the scene object named CloseButton when this object is clicked.
 */
using UnityEngine;

public class CloseButton : MonoBehaviour {
	private void Start()
	{
        
	}
	public void OnMouseDown()
    {
        GameObject.Find("CloseButton").GetComponent<AudioSource>().Play();

    }
}
