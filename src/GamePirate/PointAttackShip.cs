using UnityEngine;

namespace GamePirate {
/// <summary>
/// Where an enemy ship heads to attack: the player ship.
/// </summary>
public class PointAttackShip : MonoBehaviour 
{
	public GameObject player;
	
	void Start () 
	{
		player = GameObject.Find("PlayerShipMove");
	}
	
	public Vector3 GetAttackPoint()
	{
		return player.transform.position;
	}
}
}
