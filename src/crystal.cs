using UnityEngine;

public class crystal : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	void OnTriggerEnter (Collider other)
	{
		// Only colliders tagged car01 collect the crystal.
		if (other.CompareTag ("car01")) {
 // The count is static and shared with crys_portal, which opens the portal at 6.
 crys_portal.crystal++;
			Destroy(gameObject);
		}
	}
}
