using UnityEngine;

namespace GamePirate {
public class PlayerTextGUITutorial1 : MonoBehaviour
{
	public Health mHealth;
	public GameObject Player;
	void Start () 
	{
		
	}
	
// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, so the style and text are rebuilt on every GUI event.
	/// mHealth must be assigned and Tutorial1.instance must exist, or this throws.
	/// </summary>
	void OnGUI()
	{
		// Get the device's screen width and height
		int w  = Screen.width, h = Screen.height;
		
		// Create a style to use for the GUI text
		GUIStyle txt = new GUIStyle();
			
		// Establish a rectangle that specifies
		// the size and position of the on-screen GUI text
		Rect Text_Layout = new Rect(0, 0, w, h * 2 / 100);
		
		// Make the font always top-right aligned
		txt.alignment = TextAnchor.UpperRight;
		
		// Set the GUI text size to 2% of the screen height
		txt.fontSize = h * 2 / 100;
		// Fixed font size
		txt.fontSize = 24;
		
		// Set the text color
		txt.normal.textColor = new Color(0, 0, 0.5f, 1);
		
		// Add the actual text to the font for display
		string healthText = " Health " + mHealth.currentHealth.ToString();
		string checkPointText = "/ Check Point " + Tutorial1.instance.GetCurrentCheckPoint() + " / Count Check Point " + Tutorial1.instance.CountObjetivo;
		
		// Finally, display the actual text
		GUI.Label(Text_Layout, healthText + checkPointText, txt);
	}	

	
}
}
