/*
 * TurnOn changes the scene to its lit state. It enables bloom on tk2dCamera, plays the toy's
 * DOTweenAnimation, starts the joytothe audio, swaps the table background for blackBG and removes
 * the TextMeshPro hint if it is still there.
 */
using UnityEngine;
using DG.Tweening;

public class SnowBallManager : MonoBehaviour
{
    [SerializeField]
    private Sprite blackBG;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void TurnOn()
    {
        GameObject.Find("tk2dCamera").GetComponent<FastMobileBloom>().enabled = true;
        GameObject.Find("toy").GetComponent<DOTweenAnimation>().DOPlay();
        GameObject.Find("joytothe").GetComponent<AudioSource>().Play();
        GameObject.Find("bg-table").GetComponent<SpriteRenderer>().sprite = blackBG;
        if (GameObject.Find("TextMeshPro"))
        {
            Destroy(GameObject.Find("TextMeshPro"));
        } 
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
