using UnityEngine;

namespace GamePirate {
/// <summary>
/// The first tutorial's objective: CountObjetivo checkpoints to reach.
/// </summary>
public class Tutorial1 : MonoBehaviour 
{
	public static Tutorial1 instance;
	
	public int CountObjetivo;
	private int CurrentCheckPoint=0;
	
	void Awake () 
	{
		instance=this;
	}
	
	public void IncrementaObjetivo()
	{
		CurrentCheckPoint++;
	}
	
	public int GetCurrentCheckPoint()
	{
		return CurrentCheckPoint;
	}
}
}
