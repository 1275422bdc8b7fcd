/*
 * Pops a bubble when the pointer passes over it. Each frame a ray is cast from the main camera
 * through the pointer. A hit on a Player-tagged object swaps its sprite and disables its collider.
 * It then adds one to the shared count, punches its scale and moves the shared particle system
 * onto it. Finally it asks BubbleWrapManager to check for a full sheet.
 */
using UnityEngine;
using DG.Tweening;

public class BubbleWrapScript : MonoBehaviour
{
    [SerializeField]
    private Sprite Sprite2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnMouseOver()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out RaycastHit hit, 100f))
        {
            if(hit.transform.gameObject.tag == "Player")
            {
                hit.transform.gameObject.GetComponent<SpriteRenderer>().sprite = Sprite2;
                // A disabled collider is ignored by the raycast, so this bubble cannot be counted
                // again until the manager re-enables it.
                hit.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
                GameManager.Instance.CountBubbleWraps++;
                
                hit.transform.gameObject.transform.DOPunchScale(new Vector3(0.1f,0.1f,0.1f) , 0.2f,1,0.00001f).SetEase(Ease.InOutBounce);
                GameObject.Find("WrapParticles").transform.position = hit.transform.gameObject.transform.position;
                // Playing only when idle stops a new pop from restarting an effect that is already
                // running.
                if (!(GameObject.Find("WrapParticles").GetComponent<ParticleSystem>().isPlaying))
                {
                    GameObject.Find("WrapParticles").GetComponent<ParticleSystem>().Play();
                }
                // The count is raised before this message, so the check includes the bubble just
                // popped.
                GameObject.Find("BubbleWrapManager").SendMessage("CheckBubbleWrapsPopping");
                GameObject.Find("bubbleWrapspop").GetComponent<AudioSource>().Play();
            }
        }
    }
}
