/*
 * Each frame, once this object's Health reaches zero or below, reports the kill and keeps sinking
 * the linked ship.
 */
using UnityEngine;

namespace GamePirate {
public class TiggerAttack : MonoBehaviour 
{
	
	private Health mHealth;
	public CarController m_Car;
	private bool dead=false;
	public GameObject Owner;
	
	void Start () 
	{
		mHealth=GetComponent<Health>();	
	}
	
	void Update () 
	{
		if(mHealth && mHealth.currentHealth<=0)
		{
				// The dead flag makes the two reports happen only once.
				if(dead==false)
					{
					 Tutorial2.instance.IncrementaObjetivoAttack();
					 EnemyManager.instance.DecrementaCountShip(Owner);
					dead=true;
					}	
				if(m_Car)
					m_Car.Dead();
	    }
		
	}

    	
	
}
}
