/*
 * Destructible object with 5 HP that, when destroyed, drops its collider, Rigidbody2D and child
 * objects and starts its Animator; ChangeSprite then fixes it on the no sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OtoTai : MonoBehaviour
{
    int HP;

    public Sprite no;
    bool isDie = false;
    ControllSound cs;
    void Start()
    {
        HP = 5;
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }


    void Update()
    {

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
            // One BoomPlayer trigger takes the full 5 HP; bullets need five hits.
            HP -= 5;
            StartCoroutine(ChangeColor());
        }
        if (HP <= 0 && !isDie)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
            Destroy(GetComponent<Rigidbody2D>());
            // Destroy takes effect at frame end, so childCount and GetChild(i) stay stable while
            // this loop runs.
            for (int i = 0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            GetComponent<Animator>().enabled = true;
            isDie = true;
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

    void ChangeSprite()
    {
        // The Animator is turned off first so it cannot overwrite the sprite set next.
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().sprite = no;
    }
}
