using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadNextScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void LoadNewLevel()
    {
        StartCoroutine(NextLevel());
    }
    /// <summary>
    /// After a 2 second splash, PlayerPrefs decides the next scene; a missing key reads as 0 and
    /// opens the consent scene.
    /// </summary>
    private IEnumerator NextLevel()
    {
        yield return new WaitForSeconds(2f);
        int gdpr = PlayerPrefs.GetInt("GDPR");
        if (gdpr == 1)
        {
            SceneManager.LoadScene("MainMenu");
        }
        else
        {
            SceneManager.LoadScene("GDPR Consent");
        }
    }
}
