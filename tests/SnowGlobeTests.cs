/*
 * Tilts the snow globe and feeds snowflakes into the Goal trigger. Twenty distinct flakes complete
 * the stage, which prints Message Sent, plays joytothe and changes the scene's look. A flake
 * hitting the Glass plays its sound. A second stage counts the same way against the object and
 * event set on the Goal's CompleteCheck.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SnowGlobeTests : Play
{
    /// <summary>
    /// Each number becomes a host command that sends that flake into the Goal trigger.
    /// </summary>
    static string[] Enter(params int[] flakes) => flakes.Select(i => "trigger Goal flake" + i).ToArray();

    [Fact]
    public void TiltedSnowFillsTheGoalAndTurnsTheGlobeOn()
    {
        Run("scene SnowGlobe");
        GameObject.Find("flake3").GetComponent<Rigidbody2D>().Sleep();
        Vector3 start = GameObject.Find("flake1").transform.position;
        Assert.Equal("rigidbody is sleeping", Run("tilt 0.2 -0.5 0", "wait 0.5").Trim());
        // A tilt of (0.2, -0.5) gives gravity (1, -2.5), so flake1 drifts right and down.
        Assert.Equal((1f, -2.5f), (Physics2D.gravity.x, Physics2D.gravity.y));
        Vector3 moved = GameObject.Find("flake1").transform.position;
        Assert.True(moved.x > start.x && moved.y < start.y);

        // flake1 twice: its collider is off after the first entry, so nineteen count.
        Assert.Equal("", Run(Enter(Enumerable.Range(1, 19).Prepend(1).ToArray())));
        // The twentieth distinct flake completes the goal.
        Assert.Equal("Message Sent\naudio: joytothe\n", Run(Enter(20)).Replace("\r", ""));
        Run("wait 1");
        Assert.Contains("FastMobileBloom]", Shown("tk2dCamera"));
        Assert.Contains("at (0.00, 1.00, 0.00)", Shown("toy"));
        Assert.Contains("SpriteRenderer(black)", Shown("bg-table"));
        Assert.Null(GameObject.Find("TextMeshPro"));

        Assert.Equal("audio: Glass", Run("collide Glass flake1").Trim());
        Assert.Contains("AudioSource(chime, playing)", Shown("Glass"));
    }

    [Fact]
    public void SecondStageCountsAgainstItsOwnObjectAndEvent()
    {
        Run("scene SnowGlobe");
        // With complete_check1 set, the Goal counts for the second stage; its object and event are
        // swapped for Menu and Missing, and twenty flakes still give the same output.
        GameManager.Instance.complete_check1 = true;
        CompleteCheck goal = GameObject.Find("Goal").GetComponent<CompleteCheck>();
        goal.completeCheckGO = GameObject.Find("Menu");
        goal.nextEvent = "Missing";
        Assert.Equal("Message Sent\naudio: joytothe\n", Run(Enter(Enumerable.Range(1, 20).ToArray())).Replace("\r", ""));
    }
}
