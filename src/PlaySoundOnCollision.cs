using UnityEngine;

/// <summary>
/// RequireComponent ensures an AudioSource exists, so both GetComponent calls below always find
/// one.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class PlaySoundOnCollision : MonoBehaviour
{
    /// <summary>
    /// Assigned to the AudioSource in Start and replayed on every 2D collision.
    /// </summary>
    public AudioClip chimeSound;
    // Start is called before the first frame update
    void Start()
    {
        //create reference to the audio component and  set the audio component sound clip to given one
        GetComponent<AudioSource>().clip = chimeSound;
    }
    //when collision happens with the object
    void OnCollisionEnter2D(Collision2D col)
    {
        //play the sound
        GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
