/*
 * Destructible object with 5 HP that, when destroyed, starts its own Animator and knocks out
 * everything on layer 9 within 3 units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiaTreo : MonoBehaviour
{
    int HP;
    bool isDie;
    void Start()
    {
        HP = 5;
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
            // A BoomPlayer trigger removes all 5 HP at once, while bullets take five hits.
            HP -= 5;
            StartCoroutine(ChangeColor());
        }
        // isDie keeps the death to one run, so later triggers do not kill nearby objects again.
        if (HP <= 0 && !isDie)
        {
            isDie = true;
            GetComponent<Animator>().enabled = true;
            // Every layer-9 collider found needs an Animator for the Play call; a BanRocket on it
            // is switched off before its "Die3" clip.
            Collider2D[] col = Physics2D.OverlapCircleAll(transform.position, 3, 1 << 9);
            for (int i = 0; i < col.Length; i++)
            {
                if (col[i].GetComponent<BanRocket>() != null)
                {
                    col[i].GetComponent<BanRocket>().enabled = false;
                }
                col[i].GetComponent<Animator>().Play("Die3");
            }
        }

    }
    IEnumerator ChangeColor()
    {
        // Tints to (1, 0.9, 0.9) for 0.1 seconds, then back to white.
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.white, 0.1f);
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, Color.white, 1);
    }

    void DelObject()
    {
        Destroy(this.gameObject);
    }
}
