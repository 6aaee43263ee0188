/*
 * Moves a drop straight down each frame while activateFalling is set. Enabling it turns the
 * collider back on, clears isDead and takes the shared fall speed.
 */
using UnityEngine;

public class DropScript : MonoBehaviour
{	
	public float speedOfFalling = 0.1f;
	
	public bool activateFalling = false;
	
	
	Rigidbody myRigidbody;
	[HideInInspector]
	public bool isDead = false;

	// Use this for initialization
	void Start ()
	{
		myRigidbody = gameObject.GetComponent<Rigidbody>();
	}
	
	void OnEnable()
	{
		GetComponent<BoxCollider>().enabled = true;
		isDead = false;
		
		speedOfFalling = MainController.s_mainSpeedOfFalling;
		
		activateFalling = true;
	}
	
	void OnDisable()
	{
	}
	
	
	void FixedUpdate ()
	{
	}
	
	void Update()
	{
		if (activateFalling)	
		{
			// The step is speedOfFalling × deltaTime × 95; at 0.1 and 60 frames per second that is
			// about 0.16 units a frame.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3 (transform.position.x, (transform.position.y - speedOfFalling * Time.deltaTime * 95), transform.position.z), Time.deltaTime * 1000);
		}
	}
}
