/*
 * Opens the store listing when this object's collider is clicked.
 */
using UnityEngine;

public class btnRate : MonoBehaviour {

	void OnMouseDown(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}
}
