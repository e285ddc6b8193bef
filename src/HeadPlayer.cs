/*
 * Fires the player's bullets and bombs from marker children of the head and keeps the ammo and
 * bomb counters on screen. Ammo and bomb counts live on ControllPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadPlayer : MonoBehaviour {

	public GameObject Dan;
	public GameObject Boom;
	public Text txtDan;
	public Text txtBoom;
	private ControllSound cs;
	public bool LongGun;

	public ControllPlayer cp;
	// Use this for initialization
	void Start () {
		cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
	}

	void Fire(){
		if(PlayerPrefs.GetInt("sound")==0)
			cs.PlaySoundPlayer(SoundPlayer.ShortGun);
		// Only the long gun uses up ControllPlayer.slDan; the default gun shows "xxx" as
		// unlimited.
		if(LongGun){
			cp.slDan--;
			txtDan.text = "x"+ cp.slDan;
		}
		else
			txtDan.text = "xxx";
		GameObject dan = (GameObject)Instantiate(Dan, transform.GetChild(0).position, Quaternion.Euler(0,transform.eulerAngles.y, transform.eulerAngles.z));
		// The shot takes the head's y and z rotation and moves along -right, which points left at
		// y=0, so it follows the aim.
		dan.GetComponent<Rigidbody2D>().velocity = dan.transform.right * -10;
	}

	void FireSit(){
		if(PlayerPrefs.GetInt("sound")==0)
			cs.PlaySoundPlayer(SoundPlayer.ShortGun);
		if(LongGun){
			cp.slDan--;
			txtDan.text = "x"+ cp.slDan;
		}
		else
			txtDan.text = "xxx";
		// Sitting shots come from child 2 instead of child 0.
		GameObject dan = (GameObject)Instantiate(Dan, transform.GetChild(2).position, Quaternion.Euler(0,transform.eulerAngles.y, transform.eulerAngles.z));
		dan.GetComponent<Rigidbody2D>().velocity = dan.transform.right * -10;
	}

	void DapBoom(){
		if(cp.slBoom > 0){
			// With 5 bombs, the text shows "x4"; at 0 nothing is thrown.
			txtBoom.text = "x" + --cp.slBoom;
			GameObject boom = (GameObject)Instantiate(Boom, transform.GetChild(5).position, Quaternion.identity);
			// Speed scales with the marker's offset: an offset of (0.3, 0.4) gives velocity (3,
			// 4).
			boom.GetComponent<Rigidbody2D>().velocity = (transform.GetChild(5).position-transform.position)*10;
		}
	}
	void ChemXong(){
		cp.sttHead = 0;
	}
}
