/*
 * Destructible object with 20 HP: each player bullet costs 1 and each BoomPlayer trigger 5, so 20
 * bullets or 4 bombs destroy it, or mixes such as 15 bullets and one bomb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OtoController : MonoBehaviour
{
    int HP;
    ControllSound cs;
    bool isDie = false;
    void Start()
    {
        HP = 20;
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
            HP -= 5;
            StartCoroutine(ChangeColor());
        }
        if (HP <= 0 && !isDie)
        {
            // Turning off the PolygonCollider2D stops further triggers; isDie keeps the sound and
            // animation start to one run.
            GetComponent<PolygonCollider2D>().enabled = false;
            GetComponent<Animator>().enabled = true;
            isDie = true;
            if (PlayerPrefs.GetInt("sound") == 0)
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
        }
    }
    IEnumerator ChangeColor()
    {
        // Tints to (1, 0.9, 0.9) for 0.1 seconds before restoring white.
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.white, 0.1f);
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, Color.white, 1);
    }

    void Del()
    {
        Destroy(gameObject);
    }
}
