/*
 * Drives the car toward the waypoint at the shared static index, facing it and moving 5 units per
 * second, while only that waypoint stays active; an index past the end wraps to 0.
 */
using UnityEngine;

public class CarMovement : MonoBehaviour {
	
	public GameObject car;
	public GameObject[] wayPoints;
	/// <summary>
	/// Static, so Start resetting it to 0 affects every instance.
	/// </summary>
	public static int index;
	public static int total;
	private bool move;
	
	// Use this for initialization
	void Start () {
		
		index = 0;
		move = true;
		total = wayPoints.Length;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (index < wayPoints.Length && wayPoints [index] != null && move) {
			car.transform.LookAt (wayPoints [index].transform);
			car.transform.position = Vector3.MoveTowards (car.transform.position, wayPoints [index].transform.position, Time.deltaTime * 5f);
		

		}
		
		if (index < wayPoints.Length) {
			
			foreach (GameObject go in wayPoints) {
				go.SetActive (false);
			}
			
			wayPoints [index].SetActive (true);
		} else {
			
			index = 0;
		}

	}
	
	void Move() {		
		move = true;		
	}
	
}
