/*
 * On player contact, grows the popup to full size in 0.5 s and removes this trigger.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {

	public GameObject objPopUp;
	void OnTriggerEnter2D(Collider2D coli){
		if(coli.CompareTag("Player")){
			iTween.ScaleTo(objPopUp, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.linear));
			Destroy(this.gameObject);
		}
	}
}
