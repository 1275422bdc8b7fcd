/*
 * Runs a multi-touch fruit-counting scene: each frame, the number of fingers on screen reveals the
 * fruit at that index, updates a countdown from 11 and, through Animation, sets the boy's sprite
 * and the basket's height. The last touch count is kept in countTouches so that a later Fire1
 * release can judge it: fewer than 11 reloads the scene, 11 or more runs the ending. Reaching 10
 * or 11 touches in Animation also runs the ending and sets finish, which stops later pose changes
 * and reloads. Scene objects are looked up by name with GameObject.Find each time they are used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using TMPro;

public class TouchFruitsManager : MonoBehaviour
{
    /// <summary>
    /// Indexed directly by the current touch count, so it needs more elements than the largest
    /// touch count reached.
    /// </summary>
    [SerializeField] private GameObject[] Fruit;
    [SerializeField] private Transform[] DefPosition;
    [SerializeField] private GameObject[] Tick;
    /// <summary>
    /// Holds the touch count from the most recent frame with fingers down, so it still holds a
    /// value after the fingers lift and Fire1 is released.
    /// </summary>
    private int countTouches;
    [SerializeField] private Sprite[] CharacterSprites;
    /// <summary>
    /// Filled in Start with each fruit's starting position, so it needs at least as many elements
    /// as Fruit.
    /// </summary>
    [SerializeField] private Vector3[] DefPost;
    [SerializeField] TextMeshPro CounterText;
    /// <summary>
    /// Both the starting counter value and the threshold that separates a scene reload from the
    /// ending.
    /// </summary>
    int totalFruits = 11;
    
    int touchCount;
    /// <summary>
    /// Once true, Animation skips its switch and a Fire1 release with fewer than 11 touches no
    /// longer reloads the scene.
    /// </summary>
    bool finish;

    void Start()
    {
        finish = false;
        touchCount = 0;
        for (int i = 0; i < Fruit.Length; i++)
        {
            DefPost[i] = Fruit[i].transform.position;
        }
        CounterText.text = totalFruits.ToString();
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            // With n fingers down, Fruit[n] is shown: three fingers show Fruit[3], so Fruit[0] is
            // never shown by this path.
            if (Fruit[Input.touchCount].gameObject)
            {
                Fruit[Input.touchCount].SetActive(true);
            }
            countTouches = Input.touchCount;
            Animation(countTouches);
            print(Input.touchCount);
            // Looked up by the name "wooddebris (1)", which is a different object from the
            // "wooddebris" played at the end; the isPlaying check keeps the clip from restarting
            // every frame while fingers stay down.
            AudioSource woodSound = GameObject.Find("wooddebris (1)").GetComponent<AudioSource>();
            if (!woodSound.isPlaying)
            {
                woodSound.Play();
            }
        }

        if (Input.GetButtonUp("Fire1"))
        {
            // For example, releasing after 7 recorded touches reloads the current scene, while 11
            // runs the ending below.
            if (countTouches < totalFruits)
            {
                print("fire 1 ");
                // Cleared before the reload so that a release while finish is true does not keep
                // acting on the old count.
                countTouches = 0;
                if (!finish)
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                }
            }
            else
            {
                print("The End");
                GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[1];
                // A duration of 0 places the boy at once, while the rotation tips him over half a
                // second.
                GameObject.Find("boy").transform.DOMove(new Vector3(-0.3f, -3.21f, 0), 0);
                GameObject.Find("boy").transform.DORotate(new Vector3(0, 0, -75), 0.5f);
                // The added Rigidbody2D lets physics pull the basket down.
                GameObject.Find("basket").AddComponent<Rigidbody2D>();
                Destroy(GameObject.Find("Canvas"));
                Destroy(GameObject.Find("Clock"));
                GameObject.Find("emptemp").transform.GetChild(0).gameObject.SetActive(true);
                finish = true;
            }
        }
    }

    public void Animation(int touches)
    {
        // For example, 4 fingers shows 7, and 12 would show -1.
        int fruitsLeft = totalFruits - touches;
        // The counter is updated even after finish, so counts above 11 still show negative values.
        CounterText.text = fruitsLeft.ToString();
        print("pressed" + touches);
        if (!finish)
        {
            switch (touches)
            {
                // Touch counts 1 to 3 use sprite 0 with the basket at y 3.2, 4 to 6 use sprite 1
                // at y 3.0, and 7 to 9 use sprite 2 at y 2.46, each keeping the basket's x.
                case 1:
                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[0];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 3.2f, 0);
                    break;
                case 2:
           
                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[0];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 3.2f, 0);
                    break;
                case 3:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[0];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 3.2f, 0);
                    break;
                case 4:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[1];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 3.0f, 0);
                    break;
                case 5:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[1];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 3.0f, 0);
                    break;
                case 6:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[1];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 3.0f, 0);
                    break;
                case 7:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[2];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 2.46f, 0);
                    break;
                case 8:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[2];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 2.46f, 0);
                    break;
                case 9:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[2];
                    GameObject.Find("basket").transform.position = new Vector3(GameObject.Find("basket").transform.position.x, 2.46f, 0);
                    break;
                // At 10 or 11 touches the ending runs here, the same steps as the Fire1 ending
                // plus the "wooddebris" sound; counts of 0 or above 11 match no case.
                case 10:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[1];
                    GameObject.Find("boy").transform.DOMove(new Vector3(-0.3f, -3.21f, 0), 0);
                    GameObject.Find("boy").transform.DORotate(new Vector3(0, 0, -75),0.5f);
                    GameObject.Find("basket").AddComponent<Rigidbody2D>();
                    Destroy(GameObject.Find("Canvas"));
                    Destroy(GameObject.Find("Clock"));
                    GameObject.Find("emptemp").transform.GetChild(0).gameObject.SetActive(true);
                    GameObject.Find("wooddebris").GetComponent<AudioSource>().Play();
                    finish = true;
                    print("Reached Its Llimit");
                    break;
                case 11:

                    GameObject.Find("boy").GetComponent<SpriteRenderer>().sprite = CharacterSprites[1];
                    GameObject.Find("boy").transform.DOMove(new Vector3(-0.3f, -3.21f, 0), 0);
                    GameObject.Find("boy").transform.DORotate(new Vector3(0, 0, -75), 0.5f);
                    GameObject.Find("basket").AddComponent<Rigidbody2D>();
                    Destroy(GameObject.Find("Canvas"));
                    Destroy(GameObject.Find("Clock"));
                    GameObject.Find("emptemp").transform.GetChild(0).gameObject.SetActive(true);
                    GameObject.Find("wooddebris").GetComponent<AudioSource>().Play();

                    finish = true;
                    print("Reached Its Llimit");
                    break;
            }
        }

        if(finish)
        {
            print("Finihsed");
        }
    }

    /// <summary>
    /// Yields a single null, so when run as a coroutine it ends after one frame.
    /// </summary>
    IEnumerator resetScene()
    {
        yield return null;
    }
}
