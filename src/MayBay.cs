/*
 * Flying enemy that, once visible, halts the camera and wanders between random points near it,
 * firing one Dan per leg; iTween's oncomplete calls Move again, so the loop lasts until death
 * stops the tween. On death it tilts and falls under light gravity, then either grows NextLevel
 * when endMap is set or lets the camera follow again; landing on ground starts its Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MayBay : MonoBehaviour
{
    public int HP;
    bool move;
    public GameObject Dan;
    public CameraFollow cf;
    public GameObject NextLevel;
    public bool endMap;
    ControllSound cs;
    bool isDie = false;
    void Start()
    {
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }


    void Update()
    {

    }

    void OnBecameVisible()
    {
        Move();
        this.cf.MoveHor = false;
    }

    void Move()
    {
        // x lies within 7 units of the camera on either side and y between 2 and 3.3, each leg
        // taking 2 seconds.
        float x = Random.Range(Camera.main.transform.position.x - 7, Camera.main.transform.position.x + 7);
        float y = Random.Range(2f, 3.3f);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", x, "y", y, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "Move"));
        StartCoroutine(Attack());
    }
    IEnumerator Attack()
    {
        // Each Move starts one such wait, so there is one shot per leg.
        yield return new WaitForSeconds(Random.Range(1.5f, 2));
        Instantiate(Dan, this.transform.position, Quaternion.identity);
    }


    void OnTriggerEnter2D(Collider2D coli)
    {

        if (coli.CompareTag("BulletPlayer"))
        {
            HP--;
            StartCoroutine(ChangeColor());
        }
        else
            if (coli.CompareTag("BoomPlayer"))
        {
            HP -= 5;
            StartCoroutine(ChangeColor());
        }
        // Death needs HP below zero: with HP 3, the fourth bullet (HP -1) brings it down.
        if (HP < 0 && !isDie)
        {
            isDie = true;
            iTween.Stop(this.gameObject);
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 20f, "time", 1f, "easetype", iTween.EaseType.linear));
            GetComponent<Rigidbody2D>().gravityScale = 0.3f;
            if (endMap)
            {
                // Grows NextLevel back to full size; CameraFollow.ChangePosition shrinks it to
                // zero again.
                iTween.ScaleTo(NextLevel, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
            else
                this.cf.MoveHor = true;

        }
    }
    void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.CompareTag("ground"))
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetInt("sound") == 0)
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
        }
    }
    IEnumerator ChangeColor()
    {
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.white, 0.1f);
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, Color.white, 1);
    }

    void DelObj()
    {
        Destroy(gameObject);
    }
}
