/*
 * Works the same way as BeanScript, but for objects tagged Bean and with its own counter,
 * hitcount2. Pointing at a Bean pops it, slides it 12 units along local X and destroys it. Once 11
 * have been hit, a copy of child 1 of BeansContainer is placed on the left.
 */
using UnityEngine;
using DG.Tweening;

public class BeanScript1 : MonoBehaviour
{
    private int hitcount1;
    private int hitcount2;
    [SerializeField]
    private GameObject PrefabObj2;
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
            if (hit.transform.gameObject.tag == "Bean")
            {
                
                // Removing the collider first stops the raycast on the next frames from counting
                // this bean again.
                Destroy(hit.transform.gameObject.GetComponent<BoxCollider>());
                hit.transform.gameObject.transform.DOLocalMoveX(12f, 0.5f).OnComplete(InstOnComplete);
                // The object is destroyed 0.01 s after the 0.5 s tween ends, so InstOnComplete
                // still runs.
                Destroy(hit.transform.gameObject,0.51f);
                GameObject.Find("bubbleWrapspop").GetComponent<AudioSource>().Play();
                hitcount2++;
            }
        }
    }
    void InstOnComplete()
    {
        if (hitcount2 >= 11)
        {
            // The copied child is reactivated, which suggests the template is kept inactive in
            // BeansContainer.
            GameObject go = Instantiate(GameObject.Find("BeansContainer").transform.GetChild(1).gameObject, new Vector3(-1.63f, 0.68f, 0f), Quaternion.identity);
            go.SetActive(true);
            hitcount2 = 0;
            Destroy(gameObject);
        }
    }
}
