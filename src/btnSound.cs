/*
 * Toggles the stored "sound" flag between 0 (on) and 1 (off) on click, swaps the icon to match and
 * has StartGame apply it.
 */
using UnityEngine;

public class btnSound : MonoBehaviour {

	public Sprite SoundOn;
	public Sprite SoundOff;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("sound")!=0)
			GetComponent<SpriteRenderer>().sprite = SoundOff;
	}
	
	void OnMouseDown(){
		if(PlayerPrefs.GetInt("sound") == 0){
			GetComponent<SpriteRenderer>().sprite = SoundOff;
			PlayerPrefs.SetInt("sound",1);
		}
		else{
			GetComponent<SpriteRenderer>().sprite = SoundOn;
			PlayerPrefs.SetInt("sound",0);
		}
		StartGame.sg.OnOffSound();
	}
}
