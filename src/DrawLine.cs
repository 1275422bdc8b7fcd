/*
 * Draws freehand lines with the mouse. Pressing the left button creates a new line object. Holding
 * the button adds camera-space points that are far enough apart and redraws the line. Releasing
 * the button clears the point list and leaves the drawn line in place.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawLine : MonoBehaviour
{
    public GameObject line;
    public GameObject lineParent;

    public float startWidth = 1;
    public float endWidth = 1;

    private LineRenderer lineRenderer;

    private Camera thisCamera;
    public float threshold = 0.001f;

    int lineCount;

    List<Vector3> linePoints = new List<Vector3>();

    Vector3 lastPos = Vector3.one * float.MaxValue;
    
    GameObject currLine;
    bool isDrawLine = false;

    private void Awake()
    {
        // The main camera is cached once, and the point sampling reuses it.
        thisCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            currLine = Instantiate(line);
            currLine.transform.SetParent(lineParent.transform);
            lineRenderer = currLine.GetComponent<LineRenderer>();
            // Input.mousePosition has z of 0, so this first point sits at the camera's position in
            // depth. It is replaced by the first stored point when UpdateLine runs.
            lineRenderer.SetPosition(0, Camera.main.ScreenToWorldPoint(Input.mousePosition));
            
            isDrawLine = true;
        }

        if (Input.GetMouseButton(0))
        {
            var mousePos = Input.mousePosition;

            // Points are placed on the near clip plane so they stay in front of the camera.
            mousePos.z = thisCamera.nearClipPlane;
            var pos = thisCamera.ScreenToWorldPoint(mousePos);
            // On the first frame lastPos is float.MaxValue, so this distance is infinite and the
            // point is always kept.
            float distance = Vector3.Distance(lastPos, pos);
            if (distance <= threshold)
            {
                // Returning here also skips the release check below, but on the release frame
                // GetMouseButton is already false.
                return;
            }

            lastPos = pos;

            if (linePoints == null)
            {
                linePoints = new List<Vector3>();
            }

            Debug.Log(pos);
            linePoints.Add(pos);

            if (isDrawLine)
            {
                UpdateLine();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Only the points are reset. The line object stays under lineParent, and the next
            // press creates a new one.
            ResetLine();
        }
    }

    void UpdateLine()
    {
        lineRenderer.startWidth = startWidth;
        lineRenderer.endWidth = endWidth;

        lineRenderer.positionCount = linePoints.Count;

        for (int i = lineCount; i < linePoints.Count; i++)
        {
            lineRenderer.SetPosition(i, linePoints[i]);
        }

        lineCount = linePoints.Count;
    }

    void ResetLine()
    {
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }
}
