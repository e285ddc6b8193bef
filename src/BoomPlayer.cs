/*
 * Keeps a thrown projectile pointed along its flight; on hitting ground or an enemy it freezes,
 * starts its Animator and plays the boom sound.
 */
using UnityEngine;

public class BoomPlayer : MonoBehaviour {

	private ControllSound cs;
	// Use this for initialization
	void Start () {
		cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
	}
	
	// Update is called once per frame
	void Update () {
		// Multiplying by deltaTime leaves the direction unchanged, and a zero velocity normalizes
		// to zero.
		transform.right = Vector3.Normalize(GetComponent<Rigidbody2D>().velocity * Time.deltaTime);
	}
	void OnCollisionEnter2D(Collision2D coli){
		if(coli.gameObject.CompareTag("ground") || coli.gameObject.CompareTag("enemy")){
			GetComponent<Rigidbody2D>().isKinematic = true;
			GetComponent<Animator>().enabled = true;

			// A stored "sound" of 0, which is also the unset default, means sound is on.
			if(PlayerPrefs.GetInt("sound")==0)
				cs.PlaySoundPlayer(SoundPlayer.BoomNo);
		}
	}
	void DelObject(){
		Destroy(this.gameObject);
	}
}
