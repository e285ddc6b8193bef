/*
 * Runs a stationary enemy that keeps facing the player and, when cha is set, replays a firing
 * animation on a random timer after it comes on screen. KhaiHoa and PhongDan act on the first
 * child: one starts its "Rocket" animation, the other launches a projectile aimed at the player's
 * x. The hit handlers lower HP, which, like player, anim, isDie and cs, comes from CommonAction.
 * Once isDie is set, turning and the fire loop stop. The object destroys itself when it leaves the
 * screen after having been seen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BanRocket : CommonAction
{
   
    public bool cha, top;
    public GameObject itemBullet;
    public GameObject itemBoom;
    bool inscene;
    bool wait;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        HP = 7;
        anim = GetComponent<Animator>();
        isDie = false;
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDie)
        {
            if (transform.position.x < player.transform.position.x - 0.2f)
                transform.eulerAngles = new Vector3(0, 180, 0);
            else if (transform.position.x > player.transform.position.x + 0.2f)
                transform.eulerAngles = Vector3.zero;
        }


    }

    void OnBecameVisible()
    {
        inscene = true;
        if (cha)
            StartCoroutine(MucLuon());
    }

    void OnBecameInvisible()
    {
        // inscene records that the enemy has been on screen, so leaving view destroys it only
        // after a sighting.
        if (inscene)
            Destroy(gameObject);
    }

    IEnumerator MucLuon()
    {
        if (!wait)
        {
            // Only the first pass has the 1.5 to 2 second lead-in; wait then stays true, and later
            // passes fire every 2 to 3.5 seconds.
            yield return new WaitForSeconds(Random.Range(1.5f, 2f));
            wait = true;
        }
        if (!isDie)
            anim.Play("Fire");
        yield return new WaitForSeconds(Random.Range(2f, 3.5f));
        if (!isDie)
            StartCoroutine(MucLuon());
    }

    void KhaiHoa()
    {
        transform.GetChild(0).GetComponent<Animator>().Play("Rocket");
    }

    void PhongDan()
    {
        GameObject Dan = (GameObject)Instantiate(Resources.Load("1869"), transform.GetChild(0).position, Quaternion.identity);
        // The x speed is the plain horizontal gap to the player, so a player 6 units to the left
        // gives -6; y is 1.5 when top is set and 4.5 otherwise.
        Dan.GetComponent<Rigidbody2D>().velocity = new Vector2(player.transform.position.x - transform.position.x, top ? 1.5f : 4.5f);
    }

    void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("BulletPlayer"))
        {
            HP -= 1;
            StartCoroutine(ChangeColor());
            // This sound plays only when HP lands exactly on 0, as when a bullet hits at 1 HP.
            if (PlayerPrefs.GetInt("sound") == 0 && HP == 0)
            {
                cs.PlaySoundEnemy(SoundEnemy.DieBullet);
            }
        }
        else if (coli.CompareTag("KnifePlayer"))
        {
            StartCoroutine(ChangeColor());
            HP -= 5;
            if (PlayerPrefs.GetInt("sound") == 0 && HP == 0)
            {
                cs.PlaySoundEnemy(SoundEnemy.DieKnife);
            }
        }
        // The death check runs after either hit type, and isDie keeps the death animation to a
        // single play. A hit that lands on 0 has played its sound above, so this one plays below 0.
        if (HP <= 0 && !isDie)
        {
            isDie = true;

            anim.Play("Die2");
            if (PlayerPrefs.GetInt("sound") == 0 && HP < 0)
            {
                cs.PlaySoundEnemy(SoundEnemy.DieKnife);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.CompareTag("BoomPlayer"))
        {
            if (!isDie)
            {
                // A bomb kills at once whatever HP is left, without changing HP; isDie stops a
                // second bomb from replaying the death.
                isDie = true;
                anim.Play("Die3");
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    cs.PlaySoundEnemy(SoundEnemy.DieKnife);
                }
            }
        }
    }

    IEnumerator ChangeColor()
    {
        GetComponent<SpriteRenderer>().color = new Color(1, 0.1f, 0.1f, 1);
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().color = Color.white;
    }

    void DelEnemy()
    {
        Destroy(gameObject);
    }

    void SpawnItem()
    {
        // The same 20% drop chance as AkaEnemy: 10 of the 50 values from the exclusive-range int
        // draw pass.
        if (Random.Range(0, 50) < 10)
        {
            Instantiate(Random.Range(0, 2) == 0 ? itemBullet : itemBoom, transform.position, Quaternion.identity);
        }
    }
}
