/*
 * Destructible container: player bullets take 1 HP and player bombs take 5, each with a 0.1 s red
 * flash.
 */
using UnityEngine;
using System.Collections;

public class Container : MonoBehaviour {
	public int HP;
	private bool isDie;
	private ControllSound cs;
	// Use this for initialization
	void Start () {
		cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D coli){
		if(coli.CompareTag("BulletPlayer")){
			HP--;
			StartCoroutine(ChangeColor());
		}
		else if(coli.CompareTag("BoomPlayer")){
			HP-=5;
			StartCoroutine(ChangeColor());
		}

		// isDie makes the destruction run only once, even though later hits keep lowering HP. For
		// example, at HP 3 one bomb leaves -2 and triggers it.
		if(HP<=0 && !isDie){
			GetComponent<Animator>().enabled = true;
			transform.localScale = new Vector3(1, 1, 0);
			// Every layer-9 collider within 2 units has its AkaEnemy script turned off and plays
			// Die3, so each one must carry both components.
			Collider2D[] co = Physics2D.OverlapCircleAll(transform.position, 2, 1<<9);
			for(int i = 0; i<co.Length; i++){
				co[i].GetComponent<AkaEnemy>().enabled = false;
				co[i].GetComponent<Animator>().Play("Die3");
			}
			isDie = true;
			if(PlayerPrefs.GetInt("sound")==0)
				cs.PlaySoundPlayer(SoundPlayer.BoomNo);
		}
	}
	void DelObj(){
		Destroy(this.gameObject);
	}
	IEnumerator ChangeColor(){
		GetComponent<SpriteRenderer>().color = new Color(1, 0.1f, 0.1f, 1);
		yield return new WaitForSeconds(0.1f);
		GetComponent<SpriteRenderer>().color = Color.white;
	}
}
