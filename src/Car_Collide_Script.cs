using UnityEngine;

public class Car_Collide_Script : MonoBehaviour {
	
	void OnCollisionEnter(Collision col){
		// The sound plays from the AudioSource on the object named Player, not from this car.
		if(col.gameObject.name.Equals("Player")){
			col.gameObject.GetComponent<AudioSource>().Play();
		}
	}//End of OnCollisionEnter
}//End of Car_Collide_Script 
