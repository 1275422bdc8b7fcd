/*
 * Runs a two-player snail race. Start caches each snail's Y. MoveForwardSnail1 moves snail2, and
 * MoveForwardSnail2 moves snail1. Before moving, each one checks whether that snail's stored Y has
 * reached 3.78. If it has, the scene switches to the victory state: it enables the first child of
 * ppobj, removes op-1, op-2 and police-siren, shows PanelVictory and names the winner.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SnailRaceScene : MonoBehaviour
{
    float snail2Y;
    float snail1Y;
    [SerializeField]
    private Text uiText;

    // Start is called before the first frame update
    void Start()
    {
        snail2Y = GameObject.Find("snail2").transform.position.y;
        snail1Y = GameObject.Find("snail1").transform.position.y;
    }

    /// <summary>
    /// This advances snail2 and tests snail2Y, even though its name refers to snail 1.
    /// </summary>
    public void MoveForwardSnail1()
    {
        // The test uses the stored target from before this move. For example, with snail2Y at
        // 3.28, five presses bring it to about 3.78, give or take a step for float rounding. The
        // next press then declares the win.
        if (snail2Y >= 3.78)
        {
            print("Complete");
            GameObject.Find("ppobj").transform.GetChild(0).gameObject.SetActive(true);
            Destroy(GameObject.Find("op-1"));
            Destroy(GameObject.Find("op-2"));
            Destroy(GameObject.Find("police-siren"));
            // A duration of 0 makes the panel appear at full size at once.
            GameObject.Find("PanelVictory").transform.DOScale(Vector3.one, 0f);
            uiText.text = "PLAYER 2 WON!";
        }
        // The tween goes to the stored value before the increment. The first press therefore
        // targets the starting Y, and each later press adds 0.1.
        GameObject.Find("snail2").transform.DOMoveY(snail2Y, 0.1f, false);
        snail2Y = snail2Y + 0.1f;
        if(GameObject.Find("TextMeshPro"))
        {
            // The hint text is removed 2 seconds after the first press.
            Destroy(GameObject.Find("TextMeshPro"), 2);
        }
    }

    /// <summary>
    /// This advances snail1 and tests snail1Y.
    /// </summary>
    public void MoveForwardSnail2()
    {
        if (snail1Y >= 3.78)
        {
            print("Complete");
            GameObject.Find("ppobj").transform.GetChild(0).gameObject.SetActive(true);
            Destroy(GameObject.Find("op-1"));
            Destroy(GameObject.Find("op-2"));
            Destroy(GameObject.Find("police-siren"));
            GameObject.Find("PanelVictory").transform.DOScale(Vector3.one, 0f);

            uiText.text = "PLAYER 1 WON!";
        }
        GameObject.Find("snail1").transform.DOMoveY(snail1Y, 0.1f, false);
        snail1Y = snail1Y + 0.1f;
        if (GameObject.Find("TextMeshPro"))
        {
            Destroy(GameObject.Find("TextMeshPro"), 2);
        }
    }
    // Update is called once per frame
    void Update()
    {
       
    }
}
