using System.Collections.Generic;
using UnityEngine;

namespace GamePirate {
/// <summary>
/// The level's registry of enemy ships in play, and of how many have been sunk.
/// </summary>
public class EnemyManager : MonoBehaviour 
{
	public static EnemyManager instance;
	
	public List<GameObject> ListShip=new List<GameObject>();
	public int ShipKiller=0;
	
	public int countShip
	{
		get { return ListShip.Count; }
	}
	
	void Awake () 
	{
		instance=this;
	}
	
	/// <summary>
	/// The ship in ListShip nearest pos, or null when there is none.
	/// </summary>
	public GameObject Near_Enemy(Vector3 pos)
	{
		GameObject near=null;
		foreach(GameObject ship in ListShip)
		{
			if(ship && (!near || Vector3.Distance(pos,ship.transform.position)<Vector3.Distance(pos,near.transform.position)))
				near=ship;
		}
		return near;
	}
	
	/// <summary>
	/// Takes a sunk ship out of play and counts the kill.
	/// </summary>
	public void DecrementaCountShip(GameObject ship)
	{
		ListShip.Remove(ship);
		ShipKiller++;
	}
}
}
