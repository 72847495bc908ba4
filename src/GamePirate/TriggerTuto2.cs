/*
 * Spawns instanceObject once, when the ship named PlayerShipMove first comes within Radio units,
 * adding copies that carry Health to EnemyManager's ship list.
 */
using UnityEngine;

namespace GamePirate {
public class TriggerTuto2 : MonoBehaviour 
{
	
	public GameObject instanceObject;
	private GameObject thisObject; 
	public bool band=false;
	
	public bool DeadTigger=false;
	public GameObject player;
	public float Radio=264;
	void Start () 
	{
		player = GameObject.Find("PlayerShipMove");
	}
	
	void Update () 
	{
		float distance=Vector3.Distance(player.transform.position,this.transform.position);	
		// band starts false, so the first frame in range spawns; band then turns true, and
		// DeadTigger also destroys this trigger.
		if(distance<Radio && band==false  )
			{
			 thisObject = Instantiate(instanceObject, transform.position,transform.rotation) as GameObject;
				if(thisObject.GetComponent<Health>())
				{
				EnemyManager.instance.ListShip.Add(thisObject);
	
				}
		         if(DeadTigger==true)
		             Destroy(this.gameObject);
			     band=true;
			   
			}
	}
}
}
