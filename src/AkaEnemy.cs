/*
 * Runs a ground enemy that turns toward the player, runs at them for a short random time once it
 * appears on screen, then stands and replays a firing animation until it is killed. Update handles
 * facing and running. The Attack coroutine decides when running stops and when firing starts. The
 * hit handlers lower HP and start the death animation. HP is the shared gate: at zero or below,
 * Update stops turning, Attack stops rescheduling, and isDie keeps the death steps to a single
 * run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AkaEnemy : MonoBehaviour
{
    
    /// <summary>
    /// Found by the "Player" tag in Start and read every frame by Update, so the scene needs a
    /// tagged player.
    /// </summary>
    GameObject player;
    int HP;
    bool move;
    Animator anim;
    public GameObject Dan;
    public bool im;
    ControllSound cs;
    public GameObject itemBullet;
    public GameObject itemBoom;
    bool isDie;
    bool fire;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        HP = 5;
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    // Update is called once per frame
    void Update()
    {
        if (HP > 0)
        {
            // The 0.2 unit dead zone keeps the last facing while the player is nearly level in x,
            // so the sprite does not flip back and forth every frame.
            if (transform.position.x > player.transform.position.x + 0.2f)
                transform.eulerAngles = Vector3.zero;
            else if (transform.position.x < player.transform.position.x - 0.2f)
                transform.eulerAngles = new Vector3(0, 180, 0);
            if (move)
            {
                anim.Play("AkaRun");
                // Translate works in local space, so after the 180 degree turn Vector3.left points
                // right in world space; either way the enemy moves toward the player at 5 units
                // per second.
                transform.Translate(Vector3.left * 5 * Time.deltaTime);
            }
        }
    }

    void OnBecameVisible()
    {
        if (!im)
            move = true;
        // One firing loop only: on a later sighting the running loop picks up move.
        if (!fire)
            StartCoroutine(Attack());
        fire = true;
    }

    IEnumerator Attack()
    {
        if (move)
        {
            // Only a pass that finds the enemy running waits here; after 1 to 1.5 seconds the
            // enemy stops and firing begins.
            yield return new WaitForSeconds(Random.Range(1f, 1.5f));
            move = false;
        }
        if (HP > 0)
        {
            anim.Play("AkaFire");

            // Each pass starts a fresh coroutine instead of looping, so the chain ends at the
            // first check that finds HP at zero or below; shots repeat every 1.5 to 2 seconds.
            yield return new WaitForSeconds(Random.Range(1.5f, 2));
            if (HP > 0)
                StartCoroutine(Attack());
        }
    }

    void BangChiu()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            cs.PlaySoundEnemy(SoundEnemy.ShortGun);
        }
        GameObject dan = (GameObject)Instantiate(Dan, transform.GetChild(0).position, Quaternion.identity);
        // Speed comes from the muzzle child's x offset from the body, times 10: a muzzle 0.3 units
        // to the left gives a velocity of (-3, 0), and the sign follows the facing.
        dan.GetComponent<Rigidbody2D>().velocity = (new Vector2(transform.GetChild(0).position.x - transform.position.x, 0)) * 10;
    }
    void BumChiu()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            cs.PlaySoundEnemy(SoundEnemy.ShortGun);
        }
        GameObject dan = (GameObject)Instantiate(Dan, transform.GetChild(0).position, Quaternion.identity);
        // Unlike BangChiu, this zeroes the bullet's gravity so it flies straight; the two are
        // otherwise the same.
        dan.GetComponent<Rigidbody2D>().gravityScale = 0;
        dan.GetComponent<Rigidbody2D>().velocity = (new Vector2(transform.GetChild(0).position.x - transform.position.x, 0)) * 10;
    }
    void DelEnemy()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("BulletPlayer"))
        {
            HP -= 1;
            StartCoroutine(ChangeColor());
            // With 5 HP, five bullets or one knife kill; later hits still lower HP, but isDie
            // keeps this block to one run.
            if (HP <= 0 && !isDie)
            {
                gameObject.layer = LayerMask.NameToLayer("Igno");
                anim.Play("Die1");
                isDie = true;
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    cs.PlaySoundEnemy(SoundEnemy.DieBullet);
                }
            }
        }
        else if (coli.CompareTag("KnifePlayer"))
        {
            HP -= 5;
            StartCoroutine(ChangeColor());
            if (HP <= 0 && !isDie)
            {
                gameObject.layer = LayerMask.NameToLayer("Igno");
                anim.Play("Die3");
                isDie = true;
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    cs.PlaySoundEnemy(SoundEnemy.DieBoom);
                }
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.CompareTag("BoomPlayer"))
        {
            HP -= 5;
            StartCoroutine(ChangeColor());
            if (HP <= 0 && !isDie)
            {
                gameObject.layer = LayerMask.NameToLayer("Igno");
                anim.Play("Die3");
                isDie = true;
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    cs.PlaySoundEnemy(SoundEnemy.DieBoom);
                }
            }
        }
    }

    IEnumerator ChangeColor()
    {
        // Overlapping hits each start their own flash, and every coroutine sets the colour back to
        // white 0.1 seconds after its own hit.
        GetComponent<SpriteRenderer>().color = new Color(1, 0.1f, 0.1f, 1);
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().color = Color.white;
    }
    void SpawnItem()
    {
        // The int overload of Random.Range excludes the upper bound, so 10 of the 50 values pass:
        // a 20% drop chance, followed by an even pick between the two items.
        if (Random.Range(0, 50) < 10)
        {
            Instantiate(Random.Range(0, 2) == 0 ? itemBullet : itemBoom, transform.position, Quaternion.identity);
        }
    }
}
