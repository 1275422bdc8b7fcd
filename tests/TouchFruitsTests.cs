/*
 * Drives the TouchFruits scene by finger count. The counter shows eleven minus the fingers down,
 * and the boy's sprite and the basket's height change with the count. Ten fingers end the game
 * with the boy tipped over and the wood shown. Lifting every finger before then restarts the
 * scene.
 */
using UnityEngine;
using Xunit;

public class TouchFruitsTests : Play
{
    static Transform Find(string name) => GameObject.Find(name).transform;

    [Fact]
    public void TenFingersEndTheGame()
    {
        // The level select's gravity, which the snow globe's tilt may have changed.
        Physics2D.gravity = new Vector2(0, -0.98f);
        Run("scene TouchFruits");
        // With no fingers down the counter reads 11.
        Assert.Contains("TextMeshPro(11)", Shown("Counter"));
        Assert.Contains("audio: wooddebris (1)", Run("touches 4"));
        Assert.True(GameObject.Find("Fruit4"));
        // Four fingers take the counter to 11 - 4 = 7.
        Assert.Contains("TextMeshPro(7)", Shown("Counter"));
        Assert.Contains("SpriteRenderer(boy1)", Shown("boy"));
        // The basket stands at y 3 for four fingers, 3.2 for two and 2.46 for eight.
        Assert.Equal(3f, Find("basket").position.y);
        Run("touches 2");
        Assert.Equal((3.2f, "SpriteRenderer(boy0)"), (Find("basket").position.y, Shown("boy").Split('[', ']')[1]));
        Run("touches 8");
        Assert.Equal((2.46f, "SpriteRenderer(boy2)"), (Find("basket").position.y, Shown("boy").Split('[', ']')[1]));

        // Ten fingers end the game: the wood appears, the boy lands at (-0.3, -3.21) turned -75
        // degrees, and the Canvas and Clock are removed.
        string[] end = Run("touches 10", "wait 0.5").Split('\n');
        Assert.Contains("audio: wooddebris", end);
        Assert.Contains("Reached Its Llimit", end);
        Assert.Equal(new Vector3(-0.3f, -3.21f, 0), Find("boy").position);
        Assert.Equal(-75f, Find("boy").eulerAngles.z);
        Assert.True(Find("basket").position.y < 2.46f);
        Assert.True(GameObject.Find("Wood"));
        Assert.Null(GameObject.Find("Canvas"));
        Assert.Null(GameObject.Find("Clock"));
        // After the end, lifting the fingers no longer reloads the scene.
        Assert.DoesNotContain("scene: TouchFruits", Run("touches 0", "wait 0.1"));
    }

    [Fact]
    public void ReleasingBeforeTheGoalStartsAgain()
    {
        Run("scene TouchFruits", "touches 3");
        // Lifting every finger before the goal reloads TouchFruits with the counter back at 11.
        Assert.Contains("scene: TouchFruits", Run("touches 0"));
        Run("wait 0.1");
        Assert.Contains("TextMeshPro(11)", Shown("Counter"));
        Assert.Null(GameObject.Find("Fruit3"));
        // Eleven fingers followed by none print The End.
        Assert.Contains("The End", Run("touches 11", "touches 0"));
    }
}
