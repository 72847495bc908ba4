/*
 * Keeps one shared wind direction that drifts toward a new random target each second. Start sets
 * the starting angle and force range and schedules TimerUpdate every second. TimerUpdate picks a
 * target angle and force and the direction to move each one. Update then steps the angle and force
 * by 0.005 per frame toward those targets, rebuilding _windforce as a unit vector in the xz plane
 * whenever the angle moves.
 */
using UnityEngine;

namespace GamePirate {
public class WinForce : MonoBehaviour 
{
	
	private static WinForce _instance;
	public Vector3 _windforce=new Vector3(0,0,0);
		
    public float Currentangle;
    private float Nextangle;
	
	private float CurrentForce;
	private float NextForce;
	
	private float HighForce;
	private float LowForce;
	
	
	private bool inct_dect_angle=false;
	private bool inct_dect_force=false;
	
	private bool changeAngle=false;
	private bool changeForce=false;
	
	public static bool isActive
		{
		 get { return _instance != null; }
		}
		
	/// <summary>
	/// Returns the scene's WinForce, creating a persistent object to hold one if none exists.
	/// </summary>
	public static WinForce instance
	{
		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType(typeof(WinForce)) as WinForce;
			if(_instance==null)
			{
				GameObject obj = new GameObject("WinForce");
				DontDestroyOnLoad(obj);
						
				_instance=obj.AddComponent<WinForce>();
			}
		  }	
		return _instance;
		}
		
		
	}
	
	void Start () 
	{
		_windforce=new Vector3(0,0,0);
		Currentangle=0.005f;
		Nextangle=0;
		NextForce=0;
		CurrentForce=20;
		LowForce=20;
		HighForce=100;	
		changeAngle=true;
		changeForce=true;
		// The angle is in radians: cos on x and negative sin on z give a unit vector, so angle 0
		// points along +x.
		_windforce=new Vector3(Mathf.Cos(Currentangle),0,-Mathf.Sin(Currentangle));
		InvokeRepeating("TimerUpdate",1,1);
		
	}
	
	
	bool TimerUpdate()
	{
		Nextangle=Random.Range(0.05f,2*Mathf.PI);
	    NextForce=Random.Range(LowForce,HighForce);	
		changeAngle=true;
		changeForce=true;
		// The direction is chosen here; the step methods stop once the value reaches or passes its
		// target, ending within 0.005 of it.
		inct_dect_angle=Currentangle<=Nextangle;
		inct_dect_force=CurrentForce<=NextForce;
		
		return true;
	}
	
	bool decrementForce()
	{
		
		if(CurrentForce>NextForce)
		{
			CurrentForce-=0.005f;
			inct_dect_force=false;
			return true;
		}	
		return false;
	}
	
	bool incrementForce()
	{
		
		if(CurrentForce<NextForce)
		{
			CurrentForce+=0.005f;
		    inct_dect_force=true;
		   return true;
		}	
		return false;
	}
	
	bool decrementAngle()
	{
		
			
		if(Currentangle>Nextangle)
		{
			Currentangle-=0.005f;
		_windforce=new Vector3(Mathf.Cos(Currentangle),0,-Mathf.Sin(Currentangle));
		inct_dect_angle=false;
		return true;
		}
		
		return false;
	}
	
	bool incrementAngle()
	{
		
		
		if(Currentangle<Nextangle)
		{
		Currentangle+=0.005f;
		_windforce=new Vector3(Mathf.Cos(Currentangle),0,-Mathf.Sin(Currentangle));
		inct_dect_angle=true;
		return true;
		}
		
		return false;
	}
	
	void Update () 
	{
	
	if(changeAngle==true)
	{	
	if(inct_dect_angle==true)
	{
		if(!incrementAngle())
		   changeAngle=false;
			
    }
    else
	{
		if(!decrementAngle())
		changeAngle=false;
		
	}
	}
	
	if(changeForce==true)
	{
	if(inct_dect_force==true)
	{
		if(!incrementForce())
		   changeForce=false;
			
    }
    else
	{
		if(!decrementForce())
		   changeForce=false;
		
	}
	}
	
	}
	
	

	
}
}
