using UnityEngine;

public class CarInitialization : MonoBehaviour {
    public GameObject[] Cars;
    public GameObject startPosition;
    private int index;

	// Use this for initialization
	void Start () 
    {
	}
	
    /// <summary>
    /// Awake places the chosen car before any Start runs; an unsaved "Carindex" gives 0, and the
    /// value must be within Cars.
    /// </summary>
    void Awake()
    {
        index = PlayerPrefs.GetInt("Carindex");

        Cars[index].transform.position = startPosition.transform.position;
        Cars[index].transform.rotation = startPosition.transform.rotation;
        Cars[index].SetActive(true);
    }

	// Update is called once per frame
	void Update () 
    {
	
	}
}
