/*
 * Walks the menus through the host. The main menu's Stress coroutine leads to the level select,
 * and SelectLevel loads a level two seconds later behind a loading canvas that fades. The Menu
 * object's Replay, Back and Home each load a fixed scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void PlayButtonLeadsThroughTheLevelSelectToALevel()
    {
        string[] lines = Run("scene MainMenu", "send MainMenu StartCoroutine Stress", "wait 0.5", "send Selection SelectLevel BubbleWrap", "wait 1.95").Split('\n');
        // The first five log lines are fixed; the sixth ad line may come from either of two
        // networks, so it is matched by pattern below.
        Assert.Equal(new[] { "scene: MainMenu", "ad: Chartboost", "particles: BrustconeStars (1) at (0.00, 0.00, 0.00)", "audio: BrustconeStars (1)", "scene: FullScreenScrollSnap" },
            lines.Take(5).Select(l => l.Trim()));
        Assert.Matches("^ad: (AdMob interstitial|Unity Ads)$", lines[5].Trim());
        // After the level select, 2D gravity is -0.98.
        Assert.Equal(-0.98f, Physics2D.gravity.y);
        // The level loads two seconds after SelectLevel: nothing has loaded at 1.95 seconds, and
        // the scene line appears at 2.0.
        Assert.Equal("scene: BubbleWrap", Run("wait 0.05").Trim());
    }

    [Fact]
    public void LoadingCanvasFadesInAndOut()
    {
        Run("scene FullScreenScrollSnap", "send Selection SelectLevel Nowhere", "wait 1");
        Assert.Matches(@"alpha 0\.[1-9]", Shown("LoadingImg"));
        // The stub SceneManager logs this error and loads nothing, so the loading image stays
        // fully opaque.
        Assert.Contains("error: scene Nowhere is not in the build list", Run("wait 1.1"));
        Assert.Contains("alpha 1.00", Shown("Image"));
        Run("send \"LoadingCanvas(Clone)\" FadeOutLoadingScreen 1", "wait 1");
        Assert.Contains("alpha 0.00", Shown("LoadingImg"));
        Assert.Contains("alpha 0.00", Shown("Image"));
    }

    [Fact]
    public void ReplayAndBackGoByBuildIndex()
    {
        // Loading Cream prints its own scene line first, so the Replay line is the second one, and
        // Replay loads Cream again.
        Assert.Equal("scene: Cream", Run("scene Cream", "send Menu Replay").Split('\n')[1].Trim());
        Assert.Equal("scene: ScratchPad", Run("send Menu Back").Trim());
        Assert.Equal("scene: FullScreenScrollSnap", Run("send Menu Home").Trim());
    }
}
