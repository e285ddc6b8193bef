/*
 * Halts a projectile that touches ground or enemy, switches on its Animator for impact, and
 * destroys it once off-screen.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    ControllSound cs;
    void Start()
    {
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("ground") || coli.CompareTag("enemy"))
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<Animator>().enabled = true;
            // Sound plays only when "sound" is 0, GetInt's default for an unset key.
            if (PlayerPrefs.GetInt("sound") == 0)
                cs.PlayOtherSound(OtherSound.Colli);
        }



    }
    void DelObject()
    {
        Destroy(gameObject);
    }
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
