/*
 * With PlayerPrefs GDPR at 0, Splash's LoadNewLevel opens GDPR Consent after two seconds; once
 * MainMenu has been loaded, GDPR reads 1 and Splash leads to MainMenu instead.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Play
{
    [Fact]
    public void SplashGoesToConsentUntilTheMenuHasBeenSeen()
    {
        PlayerPrefs.SetInt("GDPR", 0);
        Assert.Equal("scene: Splash\n", Run("scene Splash", "send Splash LoadNewLevel", "wait 1.9").Replace("\r", ""));
        Assert.Equal("scene: GDPR Consent\n", Run("wait 0.1").Replace("\r", ""));

        Run("scene MainMenu", "scene Splash");
        Assert.Equal(1, PlayerPrefs.GetInt("GDPR"));
        Assert.Contains("scene: MainMenu", Run("send Splash LoadNewLevel", "wait 2"));
    }
}
