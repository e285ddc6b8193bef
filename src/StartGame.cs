/*
 * Plays the intro: the logo grows, three bullet marks appear 0.5 s apart, each with a gunshot and
 * a shake, then the background fades out. sg gives btnSound access to OnOffSound.
 */
using UnityEngine;
using System.Collections;
public class StartGame : MonoBehaviour {
	public static StartGame sg;

	public GameObject bground;
	public GameObject Logo;
	public GameObject Dan1;
	public GameObject Dan2;
	public GameObject Dan3;
	public AudioClip GunShot;
	public GameObject canvas;
	public GameObject Player, objStart;
	// Use this for initialization
	IEnumerator Start () {
		sg=this;
		// A nonzero "sound" means muted, so the looping AudioSource is disabled.
		if(PlayerPrefs.GetInt("sound")!=0)
			GetComponent<AudioSource>().enabled = false;

		iTween.ScaleTo(Logo, iTween.Hash("x", 1, "y", 1, "time", 1f, "easetype", iTween.EaseType.easeInExpo));
		// 1.1 s lets the 1 s logo tween finish before the first shot.
		yield return new WaitForSeconds(1.1f);
		Dan1.SetActive(true);
		AudioSource.PlayClipAtPoint(GunShot, transform.position);
		StartCoroutine(RungManHinh());
		yield return new WaitForSeconds(0.5f);
		Dan2.SetActive(true);
		AudioSource.PlayClipAtPoint(GunShot, transform.position);
		StartCoroutine(RungManHinh());
		yield return new WaitForSeconds(0.5f);
		Dan3.SetActive(true);
		AudioSource.PlayClipAtPoint(GunShot, transform.position);
		StartCoroutine(RungManHinh());
		yield return new WaitForSeconds(0.5f);
		iTween.ColorTo(bground, new Color(1,1,1,0), 2);
	}
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator RungManHinh(){
		for(int i =0; i<3; i++){
			// Each step is a 0.02 s hop to a random point within 0.2 of (-6, 0).
			iTween.MoveTo(gameObject,iTween.Hash("x", Random.Range(-6.2f, -5.8f), "y", Random.Range(-0.2f, 0.2f), "time", 0.02f, "easetype", iTween.EaseType.easeInElastic));
			yield return new WaitForSeconds(0.05f);
		}
		// After the shake the main camera is placed back at (-6, 0, -10).
		Camera.main.transform.position = new Vector3(-6, 0, -10);
	}
	/// <summary>
	/// Re-reads the flag that btnSound has just written.
	/// </summary>
	public void OnOffSound(){
		if(PlayerPrefs.GetInt("sound") != 0)
			GetComponent<AudioSource>().enabled = false;
		else
			GetComponent<AudioSource>().enabled = true;
	}
}
