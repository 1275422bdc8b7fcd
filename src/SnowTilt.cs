using UnityEngine;

public class SnowTilt : MonoBehaviour
{
	private float speed = 2.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// Physics2D.gravity is global, so every snow object writes the same tilt value each frame.
		float accelerationY = Input.acceleration.y;
		float accelerationX = Input.acceleration.x;

		// Tilt is scaled by 5, e.g. x = 0.2 gives gravity x = 1.0.
		// Move gravity for snow
		Physics2D.gravity = new Vector2(accelerationX * 5.0f, accelerationY * 5.0f);

		// Wake up this snow if it is sleeping
		if(this.gameObject.GetComponent<Rigidbody2D>().IsSleeping())
		{
			print("rigidbody is sleeping");
			// A sleeping body does not react to the changed gravity until woken.
			this.gameObject.GetComponent<Rigidbody2D>().WakeUp();
		}
    }
}
