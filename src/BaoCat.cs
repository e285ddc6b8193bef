/*
 * Runs a breakable object with two damage stages. At 12 HP or less it removes its polygon
 * collider, clears its sprite and turns on its first two children. Below zero, or when struck by
 * an object tagged "HuyDiet", it takes that tag itself, enables its Animator and plays the blast
 * sound. The s1 and no flags keep each stage to one run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaoCat : MonoBehaviour
{
    int HP;
    ControllSound cs;
    bool no;
    bool s1, s2;
    // Use this for initialization
    void Start()
    {
        HP = 20;
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("BulletPlayer"))
        {
            HP -= 1;
            StartCoroutine(ChangeColor());
        }
        else if (coli.CompareTag("BoomPlayer"))
        {
            HP -= 5;
            StartCoroutine(ChangeColor());
        }
        // Starting from 20, eight bullets bring HP to 12 and trigger this stage; thirteen more
        // bullets take it to -1 and the second stage.
        if (HP < 13 && !s1)
        {
            Destroy(GetComponent<PolygonCollider2D>());
            GetComponent<SpriteRenderer>().sprite = null;
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(true);
            s1 = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
            }
        }
        else if (HP < 0 && !no)
        {
            no = true;
            transform.tag = "HuyDiet";
            GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.CompareTag("HuyDiet") && !no) {
            no = true;
            // By taking the same tag it reacts to, one blown object can set off another that it
            // touches.
            transform.tag = "HuyDiet";
            GetComponent<Animator>().enabled = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
            }
        }
    }

    IEnumerator ChangeColor()
    {
        GetComponent<SpriteRenderer>().color = new Color(1, 0.1f, 0.1f, 1);
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().color = Color.white;
    }

    void DelObject()
    {
        Destroy(gameObject);
    }
}
