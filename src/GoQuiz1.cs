using UnityEngine;

public class GoQuiz1 : MonoBehaviour
{
    public GameObject ShowQuiz1;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Only reveals the assigned object; nothing is reset.
    /// </summary>
    public void OnMouseDown()
    {
        ShowQuiz1.SetActive(true);
    }
}
