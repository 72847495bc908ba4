/*
 * Spawns a copy of instanceObject when the ship named PlayerShipMove comes within Radio units,
 * adding copies that carry Health to EnemyManager's ship list.
 */
using UnityEngine;

namespace GamePirate {
public class Trigger : MonoBehaviour 
{
	
	public GameObject instanceObject;
	private GameObject thisObject; 
	public bool band=true;
	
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
		// band starts true here, so nothing spawns until it is set false; turning it back to true
		// after spawning stops repeats.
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
