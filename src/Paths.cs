/*
 * Counts down a timer shown as mm:ss; for example, 75.4 seconds reads "01:15". Below one second it
 * stops the timer and sets FailScript.fail. Mode 2 adds 30 seconds at Start. Each frame only
 * path[currentindex] stays active, and an index at or past the array length changes none.
 */
using UnityEngine;
using UnityEngine.UI;
public class Paths : MonoBehaviour {
	public float timer;
	public static bool timerStop;
	public GameObject arrow;
	public GameObject[] path;
	public static int currentindex;
	public Text timerTxt;
	void Start () {
				currentindex = 0;
				if(PlayerPrefs.GetInt ("Mode") == 1){
				}
				if(PlayerPrefs.GetInt ("Mode") == 2){
						timer=timer+30f;
				}
	}
	

	void Update () {
				if (currentindex < path.Length) {
						foreach (GameObject g in path) {
								g.SetActive (false);
						}
						path [currentindex].SetActive (true);
				}
	

				if(!timerStop){
		
						timer -= Time.deltaTime;
						string minutes = Mathf.Floor(timer / 60).ToString("00");
						string seconds = Mathf.Floor(timer % 60).ToString("00");
						timerTxt.text = minutes + ":" + seconds;
			
				}

				if (timer < 1.0f) {
						timerStop=true;
						FailScript.fail=true;
				}

	
	}
}
