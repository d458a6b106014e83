using UnityEngine;

/// <summary>
/// Race clock and speedometer of the player car. Its fields are static, so Finish_Line and
/// LevelFailed_Script read and set them.
/// </summary>
public class LapTimer : MonoBehaviour {
	
	//-----------------------------------------------------
	//Declaring objects
	//-----------------------------------------------------
	
	public static int totTime = 0;//whole seconds of the race
	public static float carSpeed = 0.0f;//speed of the player car in km/h
	public static bool overTime = false;//set when the lap is over, to stop the timer
	public static bool isLevelComp = false;//set when the lap is completed
	public static bool isLevelFailed = false;//set when the car has crashed
	private float raceTime = 0.0f;//seconds of the race, on game time
	
	//-----------------------------------------------------
	//Start()
	//-----------------------------------------------------
	
	void Start () {
		// Resets the race on every level load, as Finish_Line.Start resets its own.
		totTime = 0;
		carSpeed = 0.0f;
		overTime = false;
		isLevelComp = false;
		isLevelFailed = false;
	}//End of Start()
	
	//-----------------------------------------------------
	//Update()
	//-----------------------------------------------------
	
	void Update () {
		// The Rigidbody's velocity is in metres a second.
		carSpeed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
		if(!overTime){
			raceTime += Time.deltaTime;
			totTime = (int) raceTime;
		}
	}//End of Update()
	
}//End of LapTimer class
