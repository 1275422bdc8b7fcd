using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Marks GDPR as accepted on every visit, so LoadNextScene goes straight to MainMenu after that.
/// </summary>
public class SatisfyingMainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("GDPR", 1);
        AdsHandler.Instance.ShowChartboost();
    }
    /// <summary>
    /// Waits one frame so the scene objects exist, then plays the burst and moves on after half a
    /// second.
    /// </summary>
    private IEnumerator Stress()
    {
        yield return null;
        GameObject.Find("BrustconeStars (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BrustconeStars (1)").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("FullScreenScrollSnap");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
