/*
 * When this object collides with or enters a trigger named with "Side" while LapTimer.carSpeed
 * exceeds 50, it plays its sound, freezes its rigidbody, then pauses the game and marks the level
 * failed.
 */
using UnityEngine;

public class LevelFailed_Script : MonoBehaviour {
	
	void OnCollisionEnter(Collision col){
		if((col.gameObject.name.Contains("Side")) && (LapTimer.carSpeed > 50.0f)){
			GetComponent<AudioSource>().Play();
			// Delaying by the clip's length lets the sound finish before waitForDie sets timeScale
			// to zero.
			Invoke("waitForDie", GetComponent<AudioSource>().clip.length);
			
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
	}//End of OnCollisionEnter
	
	void OnTriggerEnter(Collider col){
		if((col.gameObject.name.Contains("Side")) && (LapTimer.carSpeed > 50.0f)){
			GetComponent<AudioSource>().Play();
			Invoke("waitForDie", GetComponent<AudioSource>().clip.length);
			
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
	}//End of OnTriggerEnter
	
	
	void waitForDie(){
		Time.timeScale = 0.0f;
		LapTimer.isLevelFailed = true;
	}//End of waitForDie
}//End of LevelFailed_Script class
