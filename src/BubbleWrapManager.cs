/*
 * Resets the bubble-wrap sheet once every bubble has been popped. BubbleWrapScript adds to
 * GameManager.Instance.CountBubbleWraps on each pop and then calls CheckBubbleWrapsPopping by
 * SendMessage. When the count equals the number of children under BubbleWrapSheet, a coroutine
 * plays a celebration. It then restores every bubble and sets the shared count back to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BubbleWrapManager : MonoBehaviour
{
    [SerializeField]
    private Sprite Sprite1;
    public LayerMask TouchInputMask;
    private List<GameObject> touchList = new List<GameObject>();
    private GameObject[] touchesOld;
    private Vector3 screenPoint;
    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {

    }
    void CheckBubbleWrapsPopping()
    {
        // The test is for equality, so it works only if each bubble is counted once. Disabling a
        // bubble's collider on its first pop ensures this.
        if (GameManager.Instance.CountBubbleWraps == GameObject.Find("BubbleWrapSheet").transform.childCount)
        {
            StartCoroutine(ResetBubbleWrapSheet());
        }
    }
    private IEnumerator ResetBubbleWrapSheet()
    {
        GameObject.Find("BrustconeStars (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("chime").GetComponent<AudioSource>().Play();
        // While this wait runs, every bubble's collider is still disabled, so the sheet cannot be
        // popped during the celebration.
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < GameObject.Find("BubbleWrapSheet").transform.childCount; i++)
        {
            GameObject.Find("BubbleWrapSheet").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Sprite1;
            GameObject.Find("BubbleWrapSheet").transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("BubbleWrapSheet").transform.GetChild(i).gameObject.transform.localScale = Vector3.one;
        }
        // The count is zeroed only after the colliders are enabled again, at which point new pops
        // start counting from zero.
        GameManager.Instance.CountBubbleWraps = 0;
    }
        // Update is called once per frame
        void Update()
    {

    }
}
