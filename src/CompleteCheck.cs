/*
 * Counts 2D trigger entries and sends a message once enough objects have arrived. The flag
 * complete_check1 picks which stage applies. Each stage has a target equal to its reference
 * object's child count minus five. When that target is reached, the count resets and nextEvent or
 * nextEvent2 is sent to nextObj.
 */
using UnityEngine;

public class CompleteCheck : MonoBehaviour
{
    int triggeredObjs=0;
    public GameObject nextObj;
    public string nextEvent;
    public string nextEvent2;
    public GameObject completeCheckGO;
    public GameObject completeCheckGO2;
    // Start is called before the first frame update
    void Start()
    {
        // Clearing the flag on start makes the first stage use completeCheckGO.
        GameManager.Instance.complete_check1 = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Disabling the entering collider stops the same object from triggering again. That object
        // must have a BoxCollider2D.
        collision.GetComponent<BoxCollider2D>().enabled = false;
        triggeredObjs++;
        if(GameManager.Instance.complete_check1 == false) { 
            // For example, if completeCheckGO has 25 children, the message goes out on the 20th
            // entry. The check is for equality, so a count already above the target never fires.
            if (triggeredObjs == completeCheckGO.transform.childCount - 5)
            {
                triggeredObjs = 0;
                if (nextObj)
                {
                    print("Message Sent");
                    nextObj.SendMessage(nextEvent);
                }

            }
        }
        else
        {
            if (triggeredObjs == completeCheckGO2.transform.childCount - 5)
            {
                triggeredObjs = 0;
                if (nextObj)
                {
                    print("Message Sent");
                    nextObj.SendMessage(nextEvent2);
                }

            }
        }
    }
}
