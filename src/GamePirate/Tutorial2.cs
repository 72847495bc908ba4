using UnityEngine;

namespace GamePirate {
/// <summary>
/// The second tutorial's objective: CountObjetivo ships to sink, Count sunk so far.
/// </summary>
public class Tutorial2 : MonoBehaviour 
{
	public static Tutorial2 instance;
	
	public int CountObjetivo;
	public int Count=0;
	
	void Awake () 
	{
		instance=this;
	}
	
	public void IncrementaObjetivoAttack()
	{
		Count++;
	}
}
}
