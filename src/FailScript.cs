using UnityEngine;
/// <summary>
/// Shows the fail panel once Paths has run the level time out; GameComplete no longer completes
/// the level while fail is set.
/// </summary>
public class FailScript : MonoBehaviour {
	public static bool fail;
	public GameObject failPanel;

	void Start () {
		// Static, so a fail left by the previous level is cleared here.
		fail = false;
	}

	void Update () {
		if (fail) {
			failPanel.SetActive (true);
		}
	}
}
