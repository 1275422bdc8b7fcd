/*
 * Picks pad colours and draws lines in the ScratchPad scene. PadColor sets the sprite of "black
 * (1)" to pink or blue without printing anything. Each press, drag and release adds one
 * LineRenderer under Lines, with a point for each cursor position.
 */
using UnityEngine;
using Xunit;

public class ScratchPadTests : Play
{
    [Fact]
    public void PickAColourAndDrawLines()
    {
        Run("scene ScratchPad");
        Assert.Equal("", Run("send ScratchPad PadColor 1"));
        Assert.Contains("SpriteRenderer(pink)", Shown("black (1)"));
        Assert.Null(GameObject.Find("Can"));
        Assert.Equal("", Run("send ScratchPad PadColor 2"));
        Assert.Contains("SpriteRenderer(blue)", Shown("black (1)"));

        // Pixels (540, 960), (732, 960) and (924, 1152) are world (0, 0), (1, 0) and (2, 1), and
        // every point has z -9.70.
        const string points = "(0.00, 0.00, -9.70), (1.00, 0.00, -9.70), (2.00, 1.00, -9.70)";
        string drawn = Run("mouse 540 960", "press", "wait 0.1", "mouse 732 960", "mouse 924 1152", "release");
        // Drawing prints each point on its own line; carriage returns are dropped so the check
        // holds with either newline style.
        Assert.Equal(points.Replace("), ", ")\n") + "\n", drawn.Replace("\r", ""));
        Transform lines = GameObject.Find("Lines").transform;
        Assert.Contains($"LineRenderer(width 1.00/1.00, points {points})", Shown("Line(Clone)"));

        // Pixels 1344 and 1536 are y 2 and 3, so a second press makes a second line and leaves the
        // first one's points alone.
        Run("mouse 540 1344", "press", "mouse 540 1536", "release");
        Assert.Equal(2, lines.childCount);
        Assert.Contains($"points {points})", lines.GetChild(0).GetComponent<LineRenderer>().ToString());
        Assert.Contains("points (0.00, 2.00, -9.70), (0.00, 3.00, -9.70))", lines.GetChild(1).GetComponent<LineRenderer>().ToString());
    }
}
