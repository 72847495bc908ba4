/*
 * A one-shot checkpoint: the ship named PlayerShipMove entering its trigger advances the tutorial
 * count, clears the camera's look-at target and destroys the checkpoint.
 */
using UnityEngine;

namespace GamePirate {
public class Tutorial1CheckPoint : MonoBehaviour 
{
	
	public CameraControl mCameraControl;
	
	void Start () 
	{
	 GameObject obj = GameObject.Find("mCameraNode");
	 // If no camera node exists, entry skips the camera calls.
	 if(obj)
		{	
		mCameraControl=obj.GetComponent<CameraControl>();
		
		}
	
	}
		void OnTriggerEnter (Collider other)
    {
			
		if((other) && (other.gameObject.name=="PlayerShipMove"))
		{
		Tutorial1.instance.IncrementaObjetivo();
		if(mCameraControl)
			{
			mCameraControl.CameraLookIAOff();
			mCameraControl.SetObjectLookIA(null);
			
			}
		
		Destroy(this.gameObject);
		}

    }



	void OnTriggerExit(Collider other)
   {
  
    }
}
}
