/*
 * Enemy projectile that explodes on touching the player or ground: it stops moving, starts its
 * Animator and plays the boom sound.
 */
using UnityEngine;

public class BulletRocket : MonoBehaviour {

	public bool BulletTank;
	private ControllSound cs;
	// Use this for initialization
	void Start () {
		cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
	}
	
	// Update is called once per frame
	void Update () {
		// Tank shells keep their spawn rotation; other shots face backward along their velocity,
		// hence the minus.
		if(!BulletTank)
			transform.right = -Vector3.Normalize(GetComponent<Rigidbody2D>().velocity * Time.deltaTime);
	}
	void OnTriggerEnter2D(Collider2D coli){
		if(coli.CompareTag("Player") || coli.CompareTag("ground")){
			GetComponent<Animator>().enabled = true;
			GetComponent<Rigidbody2D>().isKinematic = true;
			if(PlayerPrefs.GetInt("sound")==0)
				cs.PlaySoundPlayer(SoundPlayer.BoomNo);
		}
	}
	void Del(){
		Destroy(this.gameObject);
	}
}
