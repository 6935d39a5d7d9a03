/*
 * Draws one straight segment per left click: the pointer positions at press and at release become
 * the two ends of the attached LineRenderer.
 */
using UnityEngine;

public class LineTest : MonoBehaviour
{
    public Vector2 startPt;
    public Vector2 endPt;
    LineRenderer newline;

    // Start is called before the first frame update
    void Start()
    {
        newline = GetComponent<LineRenderer>();
        // Indices 0 and 1 are written on release.
        newline.positionCount = 2;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startPt = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        if (Input.GetMouseButtonUp(0))
        {
            endPt = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // Screen-pixel mouse coordinates go in unconverted, with z at 0.
            newline.SetPosition(0, new Vector3(startPt.x, startPt.y, 0.0f));
            newline.SetPosition(1, new Vector3(endPt.x, endPt.y, 0.0f));
        }
    }
}
