using UnityEngine;
/// <summary>
/// Plays the completion music once GameComplete sets comMusic.
/// </summary>
public class audioController : MonoBehaviour {
	public static bool comMusic;
	public AudioSource completeMusic;

	void Update () {
		if (comMusic) {
			completeMusic.Play ();
			comMusic = false;
		}
	}
}
