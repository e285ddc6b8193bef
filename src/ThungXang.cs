/*
 * Destructible object that only player bullets damage directly, five hits destroying it. On death
 * it retags itself "HuyDiet", and any other such object that collides with a "HuyDiet" or
 * BoomPlayer object goes off as well, so these objects set each other off in a chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThungXang : MonoBehaviour
{
    int HP;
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
        // There is no BoomPlayer check here, so only bullet triggers lower HP; bombs act through
        // collisions below.
        if (HP <= 0 && !isDie)
        {
            // Retagging is what lets touching objects pick this one up in their
            // OnCollisionEnter2D.
            gameObject.tag = "HuyDiet";
            GetComponent<Animator>().enabled = true;
            GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
            isDie = true;
            if (PlayerPrefs.GetInt("sound") == 0)
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
        }
    }
    void OnCollisionEnter2D(Collision2D coli)
    {
        if ((coli.gameObject.CompareTag("HuyDiet") || coli.gameObject.CompareTag("BoomPlayer")) && !isDie)
        {
            // A chained explosion sets isDie too, so a later contact or bullet does not set it off
            // again.
            isDie = true;
            gameObject.tag = "HuyDiet";
            GetComponent<Animator>().enabled = true;
            GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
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

    void DelObject()
    {
        Destroy(gameObject);
    }
}
