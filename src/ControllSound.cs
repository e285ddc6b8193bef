/*
 * Central sound player: callers pass an enum value and the matching inspector clip plays once at
 * this object's position. Callers check the "sound" preference themselves before calling; nothing
 * here checks it. The enums only select clips, and their numbers are not stored.
 */
using UnityEngine;

public enum SoundPlayer
{
	BoomNo=0,
	Die,
	item,
	ShortGun,
	DapChao
}

public enum SoundEnemy
{
	DieBoom = 0,
	DieBullet,
	DieKnife,
	ShortGun
}

public enum OtherSound
{
	Colli = 0
}

public class ControllSound : MonoBehaviour {

	public AudioClip plBoomNo;
	public AudioClip plDie;
	public AudioClip plItem;
	public AudioClip plShortGun;
	public AudioClip plDapChao;

	public AudioClip enDieBullet;
	public AudioClip enDieBoom;
	public AudioClip enDieKnife;
	public AudioClip enShortGun;

	public AudioClip Colli;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// PlayClipAtPoint makes a temporary AudioSource that removes itself when the clip ends, so
	/// overlapping sounds do not cut each other off.
	/// </summary>
	public void PlaySoundPlayer(SoundPlayer s){
		switch(s){
		case SoundPlayer.BoomNo:
			AudioSource.PlayClipAtPoint(plBoomNo, transform.position);
			break;
		case SoundPlayer.Die:
			AudioSource.PlayClipAtPoint(plDie, transform.position);
			break;
		case SoundPlayer.item:
			AudioSource.PlayClipAtPoint(plItem, transform.position);
			break;
		case SoundPlayer.ShortGun:
			AudioSource.PlayClipAtPoint(plShortGun, transform.position);
			break;
		case SoundPlayer.DapChao:
			AudioSource.PlayClipAtPoint(plDapChao, transform.position);
			break;
		}
	}
	/// <summary>
	/// Enemy death and gunshot sounds, with the same one-shot behaviour as the player sounds.
	/// </summary>
	public void PlaySoundEnemy(SoundEnemy s){
		switch(s){
		case SoundEnemy.DieBoom:
			AudioSource.PlayClipAtPoint(enDieBoom, transform.position);
			break;
		case SoundEnemy.DieBullet:
			AudioSource.PlayClipAtPoint(enDieBullet, transform.position);
			break;
		case SoundEnemy.DieKnife:
			AudioSource.PlayClipAtPoint(enDieKnife, transform.position);
			break;
		case SoundEnemy.ShortGun:
			AudioSource.PlayClipAtPoint(enShortGun, transform.position);
			break;
		}
	}

	/// <summary>
	/// OtherSound has only Colli, so this plays that one clip.
	/// </summary>
	public void PlayOtherSound(OtherSound s){
		switch(s){
		case OtherSound.Colli:
			AudioSource.PlayClipAtPoint(Colli, transform.position);
			break;
		}
	}
}
