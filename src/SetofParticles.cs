using UnityEngine;
using UnityEngine.SceneManagement;

public class SetofParticles : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void Home()
    {
        SceneManager.LoadScene("FullScreenScrollSnap");
    }
    public void Replay()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Back()
    {
        // Loads the previous build index; in the scene at index 0 this gives -1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
