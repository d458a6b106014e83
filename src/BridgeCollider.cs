using UnityEngine;

/// <summary>
/// Trigger volume for the bridge. Its flags are static, so every instance of this script writes the
/// same values, and other scripts read them to know who is on the bridge.
/// </summary>
public class BridgeCollider:MonoBehaviour {
	
	//-----------------------------------------------------
	//Declaring objects
	//-----------------------------------------------------
	
	public static bool collideder = false;//To tell wheather the player is on the bridge or not
	
	//-----------------------------------------------------
	//Start()
	//-----------------------------------------------------
	
	void Start () {
	}//End of Start()
	
	//-----------------------------------------------------
	//Update()
	//-----------------------------------------------------
	
	void Update () {
	}//End of Update()
	
	//-----------------------------------------------------
	//OnTriggerEnter function is called when any collider enters the collider surface 
	// on which the script is applied
	//-----------------------------------------------------
	
	void OnTriggerEnter(Collider other){
		// The player is matched by tag and AI drivers by exact object name, so renaming
		// driverCollider1, 2 or 3 stops that car's flag from changing.
		if(other.gameObject.tag == "Player"){
			collideder = true;
		}
		if(other.gameObject.name == "driverCollider1"){
			AICarScript.collided1 = true;
		}
		if(other.gameObject.name == "driverCollider2"){
			AICarScript.collided2 = true;
		}
		if(other.gameObject.name == "driverCollider3"){
			AICarScript.collided3 = true;
		}
	}//End of OnTriggerEnter
	
	//-----------------------------------------------------
	//OnTriggerExit function is called when any collider exits the collider surface 
	// on which the script is applied
	//-----------------------------------------------------
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "Player"){
			collideder = false;
		}
		if(other.gameObject.name == "driverCollider1"){
			AICarScript.collided1 = false;
		}
		if(other.gameObject.name == "driverCollider2"){
			AICarScript.collided2 = false;
		}
		if(other.gameObject.name == "driverCollider3"){
			AICarScript.collided3 = false;
		}
	}//End of OnTriggerExit
	
	//-----------------------------------------------------
	//OnTriggerStay function is called when any collider stays on the collider surface 
	// on which the script is applied
	//-----------------------------------------------------
	
	void OnTriggerStay(Collider other){
		// Stay repeats Enter on every physics step, so a flag that an Exit from one bridge trigger
		// cleared is set again while the collider is still inside another one.
		if(other.gameObject.tag == "Player"){
			collideder = true;
		}
		if(other.gameObject.name == "driverCollider1"){
			AICarScript.collided1 = true;
		}
		if(other.gameObject.name == "driverCollider2"){
			AICarScript.collided2 = true;
		}
		if(other.gameObject.name == "driverCollider3"){
			AICarScript.collided3 = true;
		}
	}//End of OnTriggerStay
	
}//End of BridgeCollider class
