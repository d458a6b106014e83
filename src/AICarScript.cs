using UnityEngine;

/// <summary>
/// AI car. BridgeCollider sets its static flags while driverCollider1, 2 or 3 is on the bridge.
/// </summary>
public class AICarScript : MonoBehaviour {
	
	//-----------------------------------------------------
	//Declaring objects
	//-----------------------------------------------------
	
	public static bool collided1 = false;//driverCollider1 is on the bridge
	public static bool collided2 = false;//driverCollider2 is on the bridge
	public static bool collided3 = false;//driverCollider3 is on the bridge
	
}//End of AICarScript class
