/*
 * Cycles the view between four cameras on the player's car and, when a level completes, moves the
 * main camera to the end camera's position and rotation. swap advances currentIndex through 0 to 3
 * and enables only the matching camera (back, right, left, front), while Update looks the cameras
 * up by name each frame and reacts to the static GameComplete.complete flag.
 */
using UnityEngine;

public class CameraSwap : MonoBehaviour {

	public GameObject main_Camera;
	public GameObject CamR;
	public GameObject CamL;
	public GameObject CamF;
	public GameObject CamB;
	public GameObject EndCam;
	
	/// <summary>
	/// 0 is back, 1 right, 2 left, 3 front; Start begins at 0 with the back camera.
	/// </summary>
	private int currentIndex;
	
	// Use this for initialization
	void Start () {
		
		currentIndex = 0;		
		CamB.GetComponent<Camera>().enabled = true;
		CamL.GetComponent<Camera> ().enabled = false;
		CamR.GetComponent<Camera> ().enabled = false;
		CamF.GetComponent<Camera> ().enabled = false;
		main_Camera.GetComponent<Camera> ().enabled = false;


		
	}
	
	// Update is called once per frame
	void Update () {

		// These lookups run every frame and replace the inspector references, so swap acts on
		// whichever objects carry these names now.
		main_Camera = GameObject.FindGameObjectWithTag ("MainCam");
		CamR = GameObject.Find ("CameraR").gameObject;
		CamL = GameObject.Find ("CameraL").gameObject;
		CamF = GameObject.Find ("CameraF").gameObject;
		CamB = GameObject.Find ("CameraB").gameObject;
		EndCam = GameObject.Find ("EndCam").gameObject;

		if (GameComplete.complete) {	
			main_Camera.transform.position = EndCam.transform.position;
			main_Camera.transform.rotation = EndCam.transform.rotation;
			// Clearing the flag makes the move happen once per completion.
			GameComplete.complete = false;		
		}
		
	}
	
	public void swap () {
		
		// Increment then reset: from 3 the index becomes 4 and is set to 0, giving the order 1, 2,
		// 3, 0.
		if(currentIndex < 4) {
			currentIndex++;
		}
		
		if(currentIndex >= 4) {
			currentIndex = 0;
		}
		
		if(currentIndex == 0) {
			CamB.GetComponent<Camera>().enabled = true;
			CamL.GetComponent<Camera> ().enabled = false;
			CamR.GetComponent<Camera> ().enabled = false;
			CamF.GetComponent<Camera> ().enabled = false;
			main_Camera.GetComponent<Camera> ().enabled = false;

		}

		
		if(currentIndex == 1) {
			CamB.GetComponent<Camera>().enabled = false;
			CamL.GetComponent<Camera> ().enabled = false;
			CamR.GetComponent<Camera> ().enabled = true;
			CamF.GetComponent<Camera> ().enabled = false;
			main_Camera.GetComponent<Camera> ().enabled = false;

		}		

		if(currentIndex == 2) {
			CamB.GetComponent<Camera>().enabled = false;
			CamL.GetComponent<Camera> ().enabled = true;
			CamR.GetComponent<Camera> ().enabled = false;
			CamF.GetComponent<Camera> ().enabled = false;
			main_Camera.GetComponent<Camera> ().enabled = false;

		}				

		if(currentIndex == 3) {
			CamB.GetComponent<Camera>().enabled = false;
			CamL.GetComponent<Camera> ().enabled = false;
			CamR.GetComponent<Camera> ().enabled = false;
			CamF.GetComponent<Camera> ().enabled = true;
			main_Camera.GetComponent<Camera> ().enabled = false;

		}
	
	}

}
