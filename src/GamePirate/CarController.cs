using UnityEngine;


namespace GamePirate {
enum CarDriveType
{
    FrontWheelDrive,
    RearWheelDrive,
    FourWheelDrive
}

enum STATESAIL
{
LOW_SAIL,
FAST_SAIL
}

enum SpeedType
{
    MPH,
    KPH
}

/// <summary>
/// Casting a cloth type to int gives 10, 20 or 30.
/// </summary>
enum TYPE_SAIL
{
LOW_CLOTH=10,
NORMAL_CLOTH=20,
HIGH_CLOTH=30	
}

/// <summary>
/// The ship's hull: turns about y and sails along its forward, until it sinks.
/// </summary>
public class CarController : MonoBehaviour 
{
	public float TurnRate=60f;	// degrees a second at full steering
	public float TopSpeed=10f;	// units a second at full accel
	public float SinkSpeed=2f;	// units a second while sinking
	private bool sinking=false;
	
	/// <summary>
	/// A footbrake below 0 drives backward; a handbrake above 0 holds the ship in place.
	/// </summary>
	public void Move(float steering, float accel, float footbrake, float handbrake)
	{
		if(sinking)
			return;
		transform.rotation = Quaternion.AngleAxis(steering*TurnRate*Time.deltaTime, Vector3.up) * transform.rotation;
		float drive = footbrake<0 ? footbrake : accel;
		if(handbrake>0)
			drive=0;
		transform.position += transform.forward*(drive*TopSpeed*Time.deltaTime);
	}
	
	/// <summary>
	/// Lowers the sinking ship a step; from the first call on, Move no longer drives it.
	/// </summary>
	public void Dead()
	{
		sinking=true;
		transform.position -= Vector3.up*(SinkSpeed*Time.deltaTime);
	}
}
}
