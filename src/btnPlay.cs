using UnityEngine;

public class btnPlay : MonoBehaviour {

	public GameObject canvas;
	public GameObject Player, objStart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Starts play by placing the hero and switching from the title object to the in-game UI.
	/// </summary>
	void OnMouseDown(){
		Player.transform.position = new Vector3(2.2f, 1, 0);
		objStart.SetActive(false);
		canvas.SetActive(true);
	}
}
