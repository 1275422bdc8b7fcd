/*
 * Pops beans as the mouse pointer passes over them, with no click needed. Each frame a ray from
 * the main camera is cast at the pointer. A hit on an object tagged Player plays a pop sound,
 * slides that object along local X, destroys it and adds to hitcount1. When a slide ends,
 * InstOnComplete checks whether 11 or more beans have been hit.
 */
using UnityEngine;
using DG.Tweening;

public class BeanScript : MonoBehaviour
{
    private int hitcount1;
    private int hitcount2;
    [SerializeField]
    private GameObject PrefabObj1;
    // Start is called before the first frame update
    void Start()
    {
        hitcount1 = 0;
        hitcount2 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out RaycastHit hit, 100f))
        {
            if(hit.transform.gameObject.tag == "Player")
            {
                GameObject.Find("bubbleWrapspop").GetComponent<AudioSource>().Play();
                // Removing the collider stops later raycasts from hitting this bean, so it is
                // counted only once.
                Destroy(hit.transform.gameObject.GetComponent<BoxCollider>());
                hit.transform.gameObject.transform.DOLocalMoveX(12f, 0.5f).OnComplete(InstOnComplete);
                // The 0.51 s delay is just longer than the 0.5 s slide, so the tween can finish
                // and fire its callback first.
                Destroy(hit.transform.gameObject,0.51f);
                hitcount1++;
            }
            
        }
    }
    void InstOnComplete()
    {
        if (hitcount1 >= 11)
        {
            // Hits are counted up to the moment the tween finishes, so any slide ending after the
            // 11th hit passes this check. It spawns a copy of child 0 of BeansContainer, activates
            // it and removes this manager.
            GameObject go = Instantiate(GameObject.Find("BeansContainer").transform.GetChild(0).gameObject, new Vector3(1.89f, 0.68f, 0f), Quaternion.identity);
            go.SetActive(true);
            hitcount1 = 0;
            Destroy(gameObject);
        }
    }
}
