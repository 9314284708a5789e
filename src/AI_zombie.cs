/*
 * Makes this object chase the object tagged Player. Each frame it turns part of the way toward the
 * target and steps forward along its own facing, and it logs and hops upward when hit hard enough.
 */
using UnityEngine;

public class AI_zombie : MonoBehaviour {

	public Transform target;
	public int moveSpeed;
	/// <summary>
	/// Used as the Slerp fraction scaled by frame time: at 5 and 0.02 s per frame the zombie closes
	/// 10% of the remaining turn each frame.
	/// </summary>
	public int rotationSpeed;
	
	private Transform myTransform;
	
	void Awake () 
	{
		myTransform = transform;
	}
	// Use this for initialization
	void Start () {
		GameObject go = GameObject.FindGameObjectWithTag ("Player");
		target = go.transform;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.DrawLine(target.position, myTransform.position, Color.yellow);
		
		//rotate to look at the player
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
		                                        Quaternion.LookRotation(target.position - myTransform.position), 
		                                        rotationSpeed*Time.deltaTime);
		
		//move towards the player
		myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > 3)
        { Debug.Log("Ой слабо");
            rigidbody.AddForce(new Vector3(0, 5, 0));
        }
        // A hit faster than 9 also passed the check above, so it logs both messages and still gets
        // the upward push.
        if (collision.relativeVelocity.magnitude > 9)
        { Debug.Log("Ой СИЛЬНО!"); }
    }
}
