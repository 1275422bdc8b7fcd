using UnityEngine;
using DG.Tweening;

public class ToothGearManager : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer[] Gears;
    [SerializeField]
    private GameObject Pannel;
    [SerializeField]
    private Sprite[] GearSprite;
    // Start is called before the first frame update
    void Start()
    {
        // The selection panel shows on start and hides after a gear is chosen.
        Pannel.SetActive(true);
    }

    /// <summary>
    /// Select indexes GearSprite and must be within its length; every gear gets the same sprite.
    /// </summary>
    public void GearSelect(int Select)
    {
        Pannel.SetActive(false);

        for(int i = 0; i < Gears.Length; i++)
        {
            Gears[i].sprite = GearSprite[Select];
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
