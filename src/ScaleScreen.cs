/*
 * At start, on wide screens, moves the LastTut1 and LastTut3 elements to fixed local positions.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScaleScreen : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        float width = Camera.main.aspect;
        // Aspect is width divided by height: 19.5:9 gives about 2.17 and qualifies, while 16:9
        // gives about 1.78 and does not.
        if (width >= 1.9)
        {
            GameObject.Find("LastTut1").GetComponent<RectTransform>().localPosition = new Vector3(-450, 154, 0);
            GameObject.Find("LastTut3").GetComponent<RectTransform>().localPosition = new Vector3(300, 81, 0);

        }

    }

}
