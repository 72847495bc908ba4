/*
 * Health pickup: when a collider carrying Health enters its trigger, it adds a random amount to
 * that Health and destroys itself.
 */
using UnityEngine;

namespace GamePirate
{
	public class Supply : MonoBehaviour 
	{
		Health mHealth;
		Rigidbody ThisRigidbody;
	    // Use this for initialization
	    void Start () 
	    {}

	    // Update is called once per frame
	    void Update ()
	    {}

	    void OnTriggerEnter(Collider other)
	    {
			if(other)
			{
				Health oHealth = other.gameObject.GetComponent<Health>();
				if(oHealth)
				{
					mHealth = oHealth;
					// The float roll is truncated to an int, so 30 to 60 is added.
					mHealth.currentHealth += (int)Random.Range(30.0f, 60.0f);
					Destroy(gameObject);
				}
			}
	    }

		void OnTriggerExit(Collider other)
		{}
	}
}
