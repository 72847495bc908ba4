/*
 * Turns this object each frame to face the camera node found at start, keeping world up.
 */
using UnityEngine;

namespace GameUtils {
public class BillBoard3D : MonoBehaviour
{
	
	public GameObject cam;
	void Start () 
	{
	cam=GameObject.Find ("mCameraNode");	
		
	}
	
	void Update () 
	{
	    if(cam!=null)	
		{
		this.transform.LookAt(cam.transform.position,Vector3.up);
		
		}

	}
}
}
