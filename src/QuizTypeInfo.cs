using UnityEngine;

public class QuizTypeInfo : MonoBehaviour
{
    public bool Quiz1;
    public bool Quiz2;
    public bool Quiz3;
    public GameObject QuizType1InfoBox;
    public GameObject QuizType2InfoBox;
    public GameObject QuizType3InfoBox;

    // Start is called before the first frame update
    void Start()
    {

    }

    // The frame of the click that opened a box.
    static int OpenedFrame = -1;

    // Update is called once per frame
    void Update()
    {
        // Any left click closes the info boxes, except the click that opens one: its OnMouseDown
        // runs first in the same frame and closes the others itself.
        if (Input.GetMouseButtonDown(0) && OpenedFrame != Time.frameCount)
        {
            QuizType1InfoBox.SetActive(false);
            QuizType2InfoBox.SetActive(false);
            QuizType3InfoBox.SetActive(false);
        }
    }
    /// <summary>
    /// Several flags may be set at once, and each set flag opens its own box.
    /// </summary>
    public void OnMouseDown()
    {
        Update();
        OpenedFrame = Time.frameCount;
        if (Quiz1)
        {
            QuizType1InfoBox.SetActive(true);
        }
        if (Quiz2)
        {
            QuizType2InfoBox.SetActive(true);
        }
        if (Quiz3)
        {
            QuizType3InfoBox.SetActive(true);
        }
    }
}
