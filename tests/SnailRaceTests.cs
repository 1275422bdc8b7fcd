/*
 * Races the two snails by sending move messages. Eight taps of MoveForwardSnail1 print nothing and
 * bring snail2 to y 3.7. The ninth tap prints Complete and shows the victory panel, text and
 * confetti.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SnailRaceTests : Play
{
    [Fact]
    public void NinthTapWinsTheRace()
    {
        Run("scene SnailRace");
        Assert.Equal("", Run(Enumerable.Repeat("send SnailRace MoveForwardSnail1", 8).Append("wait 0.2").ToArray()));
        Assert.Equal(3.7f, GameObject.Find("snail2").transform.position.y, 4);
        Assert.Equal("Complete", Run("send SnailRace MoveForwardSnail1").Trim());
        Assert.Contains("scale (1.00, 1.00, 1.00)", Shown("PanelVictory"));
        Assert.Contains("Text(PLAYER 2 WON!)", Shown("VictoryText"));
        Assert.Contains("children [Confetti]", Shown("ppobj"));
        Assert.Contains("police-siren not found", Run("show op-1", "show op-2", "show police-siren"));
        Assert.Contains("TextMeshPro", Shown("TextMeshPro"));

        // After two seconds the TextMeshPro object is gone, and nine taps of MoveForwardSnail2
        // then win for player 1 with snail1 at y 3.8.
        Run("wait 2");
        Assert.Null(GameObject.Find("TextMeshPro"));
        Assert.Equal("Complete", Run(Enumerable.Repeat("send SnailRace MoveForwardSnail2", 9).ToArray()).Trim());
        Assert.Contains("Text(PLAYER 1 WON!)", Shown("VictoryText"));
        Run("wait 0.2");
        Assert.Equal(3.8f, GameObject.Find("snail1").transform.position.y, 4);
    }
}
