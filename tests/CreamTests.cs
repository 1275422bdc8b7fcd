/*
 * Drags the piping tool in the Cream scene and checks the lines it leaves under Lines. Points
 * follow the cursor while it is over the cake, and the cream sound plays only while the tool
 * moves. Leaving the cake ends a line, and coming back starts a new one.
 */
using UnityEngine;
using Xunit;

public class CreamTests : Play
{
    /// <summary>
    /// Line i is the LineRenderer text of child i of Lines, points included.
    /// </summary>
    static string Line(int i) => GameObject.Find("Lines").transform.GetChild(i).GetComponent<LineRenderer>().ToString();

    [Fact]
    public void DraggingTheToolOverTheCakePipesALine()
    {
        Run("scene Cream");
        // Pixels map to world as (px - 540) / 192 and (py - 960) / 192, so (540, 288) is (0,
        // -3.5); the press prints ToolParent and the tool lands there.
        Assert.Equal("ToolParent", Run("mouse 540 288", "press").Trim());
        Assert.Equal(new Vector3(0, -3.5f, 0), GameObject.Find("ToolParent").transform.position);
        // Pixel 732 gives x 1, so the tool follows to (1, 0, 0).
        Assert.Contains("audio: cream_s", Run("mouse 540 960", "mouse 732 960"));
        Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("ToolParent").transform.position);
        Assert.Contains("playing", Shown("cream_s"));
        // After 0.1 seconds without movement the sound has stopped.
        Run("wait 0.1");
        Assert.DoesNotContain("playing", Shown("cream_s"));
        Assert.Contains("audio: cream_s", Run("mouse 828 960", "mouse 876 960"));
        Run("release");
        Assert.DoesNotContain("playing", Shown("cream_s"));
        // Points at x 0, 1, 1.5 and 1.75 match cursor pixels 540, 732, 828 and 876, and each point
        // sits half a unit below the cursor's y of 0.
        Assert.Equal("LineRenderer(width 1.00/1.00, points (0.00, -0.50, 0.00), (1.00, -0.50, 0.00), (1.50, -0.50, 0.00), (1.75, -0.50, 0.00))", Line(0));

        // Grabbed a quarter left of its centre, the tool stays a quarter right of the cursor.
        Run("send ToolParent Twox", "mouse 828 960", "press", "mouse 732 960", "release");
        // Pressed at pixel 828 (x 1.5) with the tool at 1.75, the tool keeps that 0.25 offset, so
        // the cursor at x 1 leaves it at 1.25.
        Assert.Equal(new Vector3(1.25f, 0, 0), GameObject.Find("ToolParent").transform.position);
        Assert.StartsWith("LineRenderer(width 0.03/0.02,", Line(1));

        GameObject.Find("ToolParent").GetComponent<DragDrop2D>().create_line = true;
        // With create_line set, the press no longer prints ToolParent and the drag leaves the tool
        // at 1.25.
        Assert.DoesNotContain("ToolParent", Run("press", "mouse 540 960", "release"));
        Assert.Equal(new Vector3(1.25f, 0, 0), GameObject.Find("ToolParent").transform.position);
    }

    [Fact]
    public void LeavingTheCakeEndsTheLineAndComingBackStartsAnother()
    {
        // Pixels 960, 1152 and 1536 are y 0, 1 and 3, so the drag starts on the cake and then
        // leaves it, and the sound is off by then.
        Run("scene Cream", "mouse 540 288", "press", "mouse 540 960", "mouse 540 1152", "mouse 540 1536");
        Assert.DoesNotContain("playing", Shown("cream_s"));
        // Coming back through y 1.5 and 0.5 starts the second line, half a unit below the cursor
        // like the first: (0, -0.5) to (0, 0.5), then (0, 1) to (0, 0).
        Run("mouse 540 1248", "mouse 540 1056", "release");
        Assert.Equal(2, GameObject.Find("Lines").transform.childCount);
        Assert.EndsWith("points (0.00, -0.50, 0.00), (0.00, 0.50, 0.00))", Line(0));
        Assert.EndsWith("points (0.00, 1.00, 0.00), (0.00, 0.00, 0.00))", Line(1));
    }
}
