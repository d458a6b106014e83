using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks checkpoints, lap completion and wrong-way driving for the player car. The trigger and
/// collision handlers run the same rules, so either collider setup works.
/// </summary>
public class Finish_Line : MonoBehaviour {

	//-----------------------------------------------------
	//Declaring objects
	//-----------------------------------------------------
	
	private string key = "Check_Point";//For storing keys in a buiddle
	private string wrongMsg = string.Empty;//to store msg when wrong path is followed
	private int blickCounter;//used for blicking msg about the wrong path
	/// <summary>
	/// These are static so other scripts can read them. Start resets both to 1 on every level load.
	/// </summary>
	public static int currentpoint = 1;//variable used for current position of the player
	public static int prepoint = 1;//variable used for previos position of the player
	public GUIText notificationMassage;//To display notification
	public GUIText wrongMassage;//to display wrong msg
	
	//-----------------------------------------------------
	//Start()
	//-----------------------------------------------------
	
	void Start () {
		// Clears the stored checkpoint list so a previous run cannot count toward this lap.
		PlayerPrefs.SetString(key, string.Empty);
		PlayerPrefs.SetString("start", string.Empty);
		currentpoint = 1;
		prepoint = 1;
		// Ticks every 0.3 s, so the warning shows for 0.3 s and then hides for 0.3 s.
		InvokeRepeating("blickWrongText", 0.0f, 0.3f);
	}//End of Start()
	
	
	//-----------------------------------------------------
	//OnTriggerEnter function is called when any collider enters the collider surface 
	// on which the script is applied
	//-----------------------------------------------------
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Start") {
			PlayerPrefs.SetString("start","1");
		}
		
		if(other.gameObject.tag == "Finish"){
			
			string pref = PlayerPrefs.GetString(key);
			// The list holds comma-separated names, e.g. "2,1,3". An empty string splits into one
			// empty entry, so an unvisited list fails the check below.
			string [] pointArry = pref.Split(',');
			ArrayList arrayList = new ArrayList(pointArry);		
			
			// A lap counts only once checkpoints named 1, 2 and 3 have all been passed, in any
			// order.
			if(arrayList.Contains("1") && arrayList.Contains("2") && arrayList.Contains("3")){
			
				int bestTime = PlayerPrefs.GetInt("time", 0);
				
				// A stored 0 means there is no best time yet, so the first finished lap is always
				// saved.
				if(LapTimer.totTime <= bestTime || bestTime == 0){
					PlayerPrefs.SetInt("time", LapTimer.totTime);
				}
				
				LapTimer.overTime = true;
				LapTimer.isLevelComp = true;
			} else {
				notificationMassage.text = "Pass all Check Points";
				Invoke("removeMassage",1.0f);
			}
		}
		
		// loop for checkpoint
		if(other.gameObject.tag == "CheckPoint"){
			
			string prefrence = PlayerPrefs.GetString(key);
			string [] pointArray = prefrence.Split(',');
			ArrayList arrayList = new ArrayList(pointArray);		
			
			if((prefrence == string.Empty) || (prefrence == null)){
				prefrence = other.gameObject.name;	
			} else if(!arrayList.Contains(other.gameObject.name)){
				// Each name is added once, so passing the same checkpoint again leaves the list
				// unchanged.
				prefrence = prefrence + "," + other.gameObject.name;	
			}
			
			PlayerPrefs.SetString(key, prefrence);
			notificationMassage.text = other.gameObject.name + " Check Point";
			Invoke("removeMassage", 1.0f);
		}
		
		if(other.gameObject.tag == "wrongpathcheck"){
			// Markers are named by number, and int.Parse throws on a name that is not a whole
			// number.
			currentpoint = int.Parse(other.gameObject.name);
			// Going from marker 54 to 1 is the normal lap wrap. It clears the warning and skips
			// the direction checks.
			if(prepoint == 54 && currentpoint == 1){
				prepoint = currentpoint;
				wrongMsg = string.Empty;
				return;
			}
		
			
			//FOR first section
			if(currentpoint < prepoint){
				wrongMsg = "Wrong Side..";
			} else {
				wrongMsg = string.Empty;
			}
			// Going backward across the wrap, from 1 or 0 to 54, is also wrong way. The
			// lower-number test above does not catch it.
			if(currentpoint==54){
				if(prepoint == 1 || prepoint == 0){
					wrongMsg = "Wrong Side..";
				}
			}
			
			
			
			// This must run after the checks, because they compare against the previous marker.
			prepoint = currentpoint;
		}
	}//End of OnTriggerEnter
	
	//-----------------------------------------------------
	//to remove all notification messages
	//-----------------------------------------------------
	
	void removeMassage(){
		notificationMassage.text=string.Empty;
	}//End of removeMassage
	
	//-----------------------------------------------------
	//to show blicking wrong message
	//-----------------------------------------------------
	
	void blickWrongText(){
		// Even ticks show the current message and odd ticks blank it. An empty wrongMsg shows
		// nothing either way.
		if(blickCounter % 2 == 0){
			wrongMassage.text=wrongMsg;
		} else {
			wrongMassage.text=string.Empty;
		}
		blickCounter++;
	}//End of blickWrongText
	
	//-----------------------------------------------------
	//OnCollisionEnter function is called when any collider enters the collider surface 
	// on which the script is applied
	//-----------------------------------------------------
	
	void OnCollisionEnter(Collision col){
		
		if(col.gameObject.name == "Start") {
			PlayerPrefs.SetString("start","1");
		}
		
		// Same lap-completion rule as the trigger handler, so a change to one belongs in the
		// other.
		if(col.gameObject.tag == "Finish"){
			
			string prefrence = PlayerPrefs.GetString(key);
			
			string [] pointArray = prefrence.Split(',');
			ArrayList arrayList = new ArrayList(pointArray);
		
			
			
			if(arrayList.Contains("1") && arrayList.Contains("2") && arrayList.Contains("3")){
				
				int bestTime = PlayerPrefs.GetInt("time", 0);
				
				if(LapTimer.totTime <= bestTime || bestTime == 0){
					PlayerPrefs.SetInt("time", LapTimer.totTime);
				}
				
				LapTimer.overTime = true;
				LapTimer.isLevelComp = true;
			} else {
				notificationMassage.text = "Pass all Check Points";
				Invoke("removeMassage",1.0f);
			}
			Debug.Log(prefrence);
		}
		
		//Loop for accepting current pass
		
		if(col.gameObject.tag == "CheckPoint"){
		
			string prefrence = PlayerPrefs.GetString(key);
		
			string [] pointArray = prefrence.Split(',');
			ArrayList arrayList = new ArrayList(pointArray);
		
		
		
			if((prefrence == string.Empty) || (prefrence == null)){
				prefrence = col.gameObject.name;	
			} else if(!arrayList.Contains(col.gameObject.name)){
				prefrence = prefrence + "," + col.gameObject.name;	
			}
		
			PlayerPrefs.SetString(key, prefrence);
			notificationMassage.text = col.gameObject.name + " Completed";
			Invoke("removeMassage",1.0f);
		}
		
		if(col.gameObject.tag == "wrongpathcheck"){
			currentpoint = int.Parse(col.gameObject.name);
			Debug.Log(currentpoint + " , " + prepoint);
			if(prepoint == 54 && currentpoint == 1){
				prepoint = currentpoint;
				wrongMsg = string.Empty;
				return;
			}
		
			
			//FOR first section
			if(currentpoint < prepoint){
				wrongMsg = "Wrong Side..";
			} else {
				wrongMsg = string.Empty;
			}
			if(currentpoint==54){
				if(prepoint == 1 || prepoint == 0){
					wrongMsg = "Wrong Side..";
				}
			}

			
			prepoint = currentpoint;
		}
	}//End of OnCollisionEnter
}//End of Finish_Line class
