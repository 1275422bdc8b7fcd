/*
 * Flicks the eleven beans of each of the two piles in the Beans scene one by one. The first flick
 * must play the pop, strip the bean's BoxCollider and send it to local x 12. Once all eleven are
 * flicked, the pile and its beans are destroyed and a new pile of eleven stands at the same
 * position, still flickable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BeansTests : Play
{
    [Fact]
    public void ElevenFlicksFromAPileBringANewOne()
    {
        Run("scene Beans");
        // Both piles are taken at the start: flicking one must leave the other in place.
        foreach (GameObject pile in new[] { GameObject.Find("Beans0(Clone)"), GameObject.Find("Beans1(Clone)") })
        {
            Transform[] beans = Enumerable.Range(0, 11).Select(pile.transform.GetChild).ToArray();
            Assert.Equal("audio: bubbleWrapspop", Run(Over(beans[0].position), "wait 0.2").Trim());
            Assert.Null(beans[0].GetComponent<BoxCollider>());
            Run("wait 0.3");
            Assert.Equal(12f, beans[0].localPosition.x);
            // Beans one to ten are hovered in turn, then the cursor is parked at pixel (0, 0),
            // away from every bean, before the 0.6 second wait.
            Run(beans.Skip(1).Select(b => Over(b.position)).Append("mouse 0 0").Append("wait 0.6").ToArray());
            // A destroyed Unity object tests false, so these checks assert that the old pile and
            // its first bean are gone.
            Assert.False(pile);
            Assert.False(beans[0].gameObject);
            // Finding by the old name picks up the replacement pile.
            GameObject next = GameObject.Find(pile.name);
            Assert.Equal(pile.transform.position, next.transform.position);
            Assert.Equal(11, next.transform.childCount);
        }
        Assert.Contains("audio: bubbleWrapspop", Run(Over(GameObject.Find("Beans0(Clone)").transform.GetChild(0).position)));
    }
}
