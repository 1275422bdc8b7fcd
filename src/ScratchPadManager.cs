using UnityEngine;
using DG.Tweening;

public class ScratchPadManager : MonoBehaviour
{
    [SerializeField]
    private Sprite[] BGColors;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// color indexes BGColors and must be within its length; the Can object is removed after the
    /// first pick.
    /// </summary>
    public void PadColor(int color)
    {
        GameObject.Find("black (1)").GetComponent<SpriteRenderer>().sprite = BGColors[color];
        Destroy(GameObject.Find("Can"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
