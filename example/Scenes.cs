// The host's scene builders: each makes the objects that a scene file would hold, with the
// serialized fields set by name, as the engine sets them from the scene file. Art is a named blank Sprite.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Scenes
{
    /// <summary>
    /// The build list, in order, and the resources.
    /// </summary>
    public static void Register()
    {
        SceneManager.Add("Splash", () => Make("Splash").AddComponent<LoadNextScene>());
        SceneManager.Add("GDPR Consent", () => { });
        SceneManager.Add("MainMenu", MainMenu);
        foreach (string level in new[] { "FullScreenScrollSnap", "BubbleWrap", "Beans", "SnailRace", "SnowGlobe", "ScratchPad", "Cream", "ToothGear", "TouchFruits" })
        {
            SceneManager.Add(level, () => { });
        }
    }

    static void MainMenu()
    {
        Make("MainMenu").AddComponent<SatisfyingMainMenu>();
        GameObject stars = Make("BrustconeStars (1)");
        stars.AddComponent<ParticleSystem>();
        stars.AddComponent<AudioSource>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent)
        {
            go.transform.SetParent(parent.transform);
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static Sprite Art(string name) => new Sprite { name = name };
}
