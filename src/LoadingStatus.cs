using UnityEngine;
using System.Collections;

/// <summary>
/// Draws a loading bar and an Enter button that loads the race scene in the background.
/// </summary>
public class LoadingStatus : MonoBehaviour {
	
	//-----------------------------------------------------
	//Declaring objects
	//-----------------------------------------------------
	
	public GUIStyle progBg;//showing initialized prog bar
	public GUIStyle progBar;//showing loding progress bar
	public GUIStyle progTxt;//Text used in progress bar
	private float loadingProgress = 0;//loading progress, 0 to 1
	private bool loading = false;//set once the Enter button has started the load
	
	//-----------------------------------------------------
	//OnGUI()
	//-----------------------------------------------------

	void OnGUI(){
		GUI.Label(new Rect(150,100,200,30),"",progBg);
		// The fill width is 200 px times loadingProgress, so a value of 1 fills the whole
		// background bar.
		GUI.Label(new Rect(150,100,(200*loadingProgress),30),"",progBar);
		GUI.Label(new Rect(150,100,200,30),(int)(100*loadingProgress) + "%",progTxt);
		
		// Only the first click starts the load coroutine.
		if(GUI.Button(new Rect(150, 130, 200, 30), "Entrer", progTxt) && !loading){
			loading = true;
			StartCoroutine(load());
		}
	}//End of OnGui()
	
	//-----------------------------------------------------
	//load() function starts asynchronously loading the resources
	//-----------------------------------------------------
	
	IEnumerator load(){
		AsyncOperation async = Application.LoadLevelAsync("PlayGame");
		// Yields once per frame, updating progress until the scene switch completes.
		while(!async.isDone){
			loadingProgress = async.progress;
			Debug.Log(loadingProgress);
			yield return null;
		}
	}//End of load()
}//End of LoadingStatus class
