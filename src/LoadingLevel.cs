using UnityEngine;

public class LoadingLevel : MonoBehaviour {
	
	void Start () {
		// Loads the race scene as soon as this scene starts. PlayGame must be in the build
		// settings.
		Application.LoadLevel("PlayGame");
	}//End of Start()
	
}//End of LoadingLevel class
