using UnityEngine;

namespace GamePirate {
/// <summary>
/// The ship's drive values: steering from -1 to 1, accel from 0 to 1.
/// </summary>
public class ForceShip : MonoBehaviour 
{
	public float steering=0;
	public float accel=0;
}
}
