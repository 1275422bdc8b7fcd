/*
 * Pops bubbles on the BubbleWrap sheet by hovering over them and checks the count in
 * GameManager.Instance.CountBubbleWraps. Each bubble counts once, and popping all six plays stars
 * and a chime. Two seconds later the sheet is restored and the count returns to zero.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BubbleWrapTests : Play
{
    public BubbleWrapTests()
    {
        // The count is kept on GameManager.Instance rather than in the scene, so it is zeroed
        // before the scene loads.
        GameManager.Instance.CountBubbleWraps = 0;
        Run("scene BubbleWrap");
    }

    /// <summary>
    /// Bubble i is child i of BubbleWrapSheet, and Over turns its world position into the mouse
    /// command that hovers it.
    /// </summary>
    static Vector3 Bubble(int i) => GameObject.Find("BubbleWrapSheet").transform.GetChild(i).position;

    [Fact]
    public void PoppingTheWholeSheetResetsItAfterTwoSeconds()
    {
        string popped = Run(Enumerable.Range(0, 6).Select(i => Over(Bubble(i))).ToArray());
        Assert.Equal(6, Regex.Matches(popped, "audio: bubbleWrapspop").Count);
        Assert.Contains("particles: BrustconeStars (1)", popped);
        Assert.Contains("audio: chime", popped);
        Assert.Equal(6, GameManager.Instance.CountBubbleWraps);
        Assert.Contains("SpriteRenderer(popped), BoxCollider(disabled)", Shown("Bubble3"));

        // The reset lands on the two second mark: after 1.95 seconds the count is still 6, and
        // 0.05 more brings it to 0 with every bubble back at scale one with its BoxCollider.
        Run("mouse 0 0", "wait 1.95");
        Assert.Equal(6, GameManager.Instance.CountBubbleWraps);
        Run("wait 0.05");
        Assert.Equal(0, GameManager.Instance.CountBubbleWraps);
        Assert.All(Enumerable.Range(0, 6), i => Assert.Contains("scale (1.00, 1.00, 1.00), turned (0.00, 0.00, 0.00), [SpriteRenderer(bubble), BoxCollider]", Shown("Bubble" + i)));
        Run(Over(Bubble(5)));
        Assert.Equal(1, GameManager.Instance.CountBubbleWraps);
    }

    [Fact]
    public void APoppedBubbleCountsOnce()
    {
        string pop = Run(Over(Bubble(1)));
        Assert.Contains("particles: WrapParticles at (0.00, 1.00, 0.00)", pop);
        Assert.Contains("audio: bubbleWrapspop", pop);
        // The empty outputs show that the popped bubble gives no second sound or particles while
        // its scale differs from one and grows back within half a second.
        Assert.Equal("", Run("wait 0.05"));
        Assert.NotEqual(1f, GameObject.Find("Bubble1").transform.localScale.x);
        Assert.Equal("", Run("wait 0.45"));
        Assert.Equal(1, GameManager.Instance.CountBubbleWraps);
        Assert.Equal(Vector3.one, GameObject.Find("Bubble1").transform.localScale);
    }
}
