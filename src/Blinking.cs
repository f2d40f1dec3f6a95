using UnityEngine;
using System.Collections;

/// <summary>
/// Obstacle that blinks between two materials when the player's car touches it.
/// </summary>
public class Blinking : MonoBehaviour {

    /// <summary>
    /// Needs at least two entries: [0] is the normal look and [1] the blink look.
    /// </summary>
    public Material[] mat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col) {
		if (col.collider.tag == "Player" || col.collider.tag == "front" || col.collider.tag == "back") { //Check with which object it collides
			StartCoroutine (blink ());
		}
	}

	/// <summary>
	/// Three cycles of 0.2 s each way, so a hit blinks for 1.2 s and always ends on mat[0].
	/// </summary>
	IEnumerator blink() {
		for (int i = 0; i < 3; i++) {
			GetComponent<Renderer>().material = mat[1];
			yield return new WaitForSeconds (0.2f);
			GetComponent<Renderer> ().material = mat[0];
			yield return new WaitForSeconds (0.2f);
		}
	}
}
