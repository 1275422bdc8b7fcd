using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Selection_Screen : MonoBehaviour
{
    int adChoice;
    // Start is called before the first frame update
    void Start()
    {
        // Lowers 2D gravity to a tenth of its usual value for every later scene.
        Physics2D.gravity = new Vector2(0, -0.98f);
    }
    public void SelectLevel(string Lvl)
    {
        StartCoroutine(LoadWithDelayAds(Lvl));
    }
    
    /// <summary>
    /// Fades the loading screen in and shows one of two ads at random, then loads the level after 2
    /// seconds.
    /// </summary>
    private IEnumerator LoadWithDelayAds(string Lvl)
    {
        GameObject loading =  Instantiate(Resources.Load("LoadingCanvas") as GameObject);
        loading.GetComponent<FadeScreen>().FadeInLoadingScreen(2f);
        // The int overload excludes the upper bound, so adChoice is 0 or 1.
        adChoice = Random.Range(0, 2);
        if (adChoice == 0)
        {
            AdsHandler.Instance.ShowIntestitialAdmob();
        }
        else
        {
            AdsHandler.Instance.ShowUnityAd();
        }        
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(Lvl);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
