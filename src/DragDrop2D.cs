/*
 * Lets a tool be dragged with the mouse. While the tool is inside the rectangle set by
 * lineDrawArea's BL and TR markers, a LineRenderer trail follows its startingPoint. OnMouseDown
 * stores the grab offset. OnMouseDrag moves the tool, handles the cream sound and either starts
 * and extends a line or resets it. OnMouseUp ends the stroke. Finished line objects stay under
 * lineParent. Only the point list is cleared, so each new entry into the area begins a new line.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragDrop2D : MonoBehaviour
{
    

    public GameObject line;
    public GameObject lineParent;
    public GameObject startingPoint;
    public GameObject lineDrawArea;

    public float startWidth = 1;
    public float endWidth = 1;

    private LineRenderer lineRenderer;

    /// <summary>
    /// This is the smallest move of startingPoint, in world units, that adds a new point to the
    /// line. Smaller moves are skipped, so holding still adds nothing.
    /// </summary>
    public float threshold = 0.001f;

    /// <summary>
    /// This holds how many points have already been copied to the renderer, so UpdateLine writes
    /// only the new ones.
    /// </summary>
    int lineCount;

    List<Vector3> linePoints = new List<Vector3>();

    /// <summary>
    /// It starts far away so the first distance check comes out infinite and the first point is
    /// always recorded.
    /// </summary>
    Vector3 lastPos = Vector3.one * float.MaxValue;
    
    GameObject currLine;
    bool isDrawLine = false;

    private Vector3 offset;

    private Vector3 BL;
    private Vector3 TR;

    private bool initLine = false;
    /// <summary>
    /// While this is true, the tool ignores both grab and drag.
    /// </summary>
    public bool create_line=false;

    // Start is called before the first frame update
    void Start()
    {
        BL = lineDrawArea.transform.Find("BL").transform.localPosition;
        TR = lineDrawArea.transform.Find("TR").transform.localPosition;
        create_line = false;
    }
    /// <summary>
    /// This and the next two methods set the widths on the DragDrop2D on ToolParent, not on this
    /// instance. UpdateLine copies the widths to the whole renderer, so a change shows the next
    /// time the current line gains a point.
    /// </summary>
    void Onex()
    {
        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().startWidth = 0.02f;
        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().endWidth = 0.01f;
    }

    void Twox()
    {
        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().startWidth = 0.03f;
        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().endWidth = 0.02f;
    }

    void Threex()
    {
        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().startWidth = 0.04f;
        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().endWidth = 0.03f;
    }

    void OnMouseDown()
    {
        if (create_line == true)
        {
            return;
        }

        Vector3 screenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);

        // Keeping the offset between the object and the pointer, at depth 10 from the camera,
        // means the tool does not snap its centre to the cursor.
        offset = transform.position - Camera.main.ScreenToWorldPoint(screenSpace);
       
       
        print(gameObject.name);
    }

    

    void DrawLine()
    {
        var pos = startingPoint.transform.position;
        float distance = Vector3.Distance(lastPos, pos);
        if (distance <= threshold)
        {
            return;
        }

        lastPos = pos;

        if (linePoints == null)
        {
            linePoints = new List<Vector3>();
        }
        
        linePoints.Add(pos);

        if (isDrawLine)
        {
            UpdateLine();
        }
    }

    void OnMouseDrag()
    {
        if (GameObject.Find("cream_s"))
        {
            print("Cream Sound plp");
            // hasChanged is cleared after each check. As a result, it is true only if the tool
            // moved since the last drag frame, and the sound plays only while the tool is moving.
            if (gameObject.transform.hasChanged)
            {
                if (!GameObject.Find("cream_s").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("cream_s").GetComponent<AudioSource>().Play();
                }
                gameObject.transform.hasChanged = false;
            }
            else
            {
                GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
            }
        }
        else
        {
            print("Cream Sound Missing");
        }
        if (create_line == true)
        {
            return;
        }
        Vector3 screenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);

        Vector3 dragPosition = Camera.main.ScreenToWorldPoint(screenSpace) + offset;
        // Assigning the position sets hasChanged even to the same value, so a tool held still is
        // left where it is.
        if (dragPosition != transform.position)
        {
            transform.position = dragPosition;
        }

        
        // This compares the tool's local position with the markers' local positions. The
        // inequalities are strict, so a tool lying exactly on an edge counts as outside.
        if ((gameObject.transform.localPosition.x > BL.x) &&
           gameObject.transform.localPosition.y > BL.y &&
           gameObject.transform.localPosition.x < TR.x &&
           gameObject.transform.localPosition.y < TR.y)
        {

            // A new line object is made only on the first drag frame inside the area. After that,
            // each frame only adds points.
            if (!initLine)
            {
                InitLine();
                initLine = true;
            }
            
            {
                DrawLine();
            }
        }
        else
        {
            // Leaving the area ends the stroke but keeps its line object. Coming back makes
            // InitLine create a new one.
            ResetLine();
            initLine = false;
            if (GameObject.Find("cream_s"))
            {
                GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
            }
            else
            {
                print("Cream Sound Missing");
            }
        }
    }

    void OnMouseUp()
    {
        // Releasing the mouse ends the stroke the same way leaving the area does.
        ResetLine();
        initLine = false;
        if (GameObject.Find("cream_s"))
        {
            GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
        }
        else
        {
            print("Cream Sound Missing");
        }
    }

    void InitLine()
    {
        currLine = Instantiate(line);
        currLine.transform.SetParent(lineParent.transform);
        lineRenderer = currLine.GetComponent<LineRenderer>();
        // Index 0 is overwritten by the first call to UpdateLine, because lineCount was reset to
        // zero.
        lineRenderer.SetPosition(0, startingPoint.transform.position);
        
        isDrawLine = true;
    }

    void UpdateLine()
    {
        // This guards against a call coming before any line has been created.
        if (lineRenderer)
        {
            lineRenderer.startWidth = startWidth;
            lineRenderer.endWidth = endWidth;

            lineRenderer.positionCount = linePoints.Count;

            // For example, with lineCount 3 and 5 stored points, positionCount becomes 5, only
            // indices 3 and 4 are written, and lineCount becomes 5.
            for (int i = lineCount; i < linePoints.Count; i++)
            {
                lineRenderer.SetPosition(i, linePoints[i]);
            }

            lineCount = linePoints.Count;
        }
        
    }

    void ResetLine()
    {
        // lastPos is kept, so a stroke restarting at exactly the last recorded spot skips its
        // first point.
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }
}
