/*
 * Enemy on CommonAction that, on coming into view, resets HP to 5 and either plays its "HoangSo"
 * clip or starts the shared Move loop; it fires from child 0, lobs bombs from child 1 and may drop
 * a pickup.
 */
using UnityEngine;
using System.Collections;

public class ChiHuy : CommonAction
{
    public GameObject Dan;
    public GameObject Boom;
    public bool Afraid;
    public GameObject itemBullet;
    public GameObject itemBoom;
    int count;
    void Start()
    {
        // Must set player and anim here, as CommonAction.Update reads both every frame.
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    void OnBecameVisible()
    {
        if (Afraid)
        {
            anim.Play("HoangSo");
        }
        else
        {
            StartCoroutine(Move(player.transform.position, "Run", "idle"));
        }

        HP = 5;
    }

    void OnBecameInvisible()
    {
        if (HP > 0)
            Destroy(gameObject);
    }

    void HoangSo()
    {
        count++;
        // The bound is rerolled each call from 1 to 3, so count 1 moves on a roll of 1 only, while
        // count 3 always moves.
        if (count >= Random.Range(1, 4))
        {
            StartCoroutine(Move(player.transform.position, "Run", "idle"));
        }
    }
    IEnumerator RandomAction()
    {
        // Any collider on layer 10 within 1 unit takes priority and plays "ChemDao".
        if (Physics2D.OverlapCircle(this.transform.position, 1, 1 << 10) != null)
        {
            Attack("ChemDao");
        }
        else
            switch (Random.Range(0, 2))
            {
                case 0:
                    anim.Play("idle");
                    yield return new WaitForSeconds(Random.Range(1.5f, 2));
                    if (!isDie)
                    {
                        StartCoroutine(RandomAction());
                    }
                    break;
                case 1:
                    StartCoroutine(Move(player.transform.position, "Run", "idle"));
                    break;
                case 2:
                    Attack("NemBoom");
                    break;
            }
    }


    void BangChiu()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            cs.PlaySoundEnemy(SoundEnemy.ShortGun);
        }
        GameObject bullet = (GameObject)Instantiate(Dan, this.transform.GetChild(0).position, Quaternion.identity);
        // Velocity is ten times the muzzle's x offset: 0.5 units right gives 5 per second right;
        // turning the body turns the shot.
        bullet.GetComponent<Rigidbody2D>().velocity = new Vector2((transform.GetChild(0).position.x - transform.position.x), 0) * 10;
    }
    void BumChiu()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            cs.PlaySoundEnemy(SoundEnemy.ShortGun);
        }
        GameObject bullet = (GameObject)Instantiate(Dan, this.transform.GetChild(0).position, Quaternion.identity);
        // Zero gravity keeps this shot level, unlike BangChiu, which keeps Dan's own gravity
        // scale.
        bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
        bullet.GetComponent<Rigidbody2D>().velocity = new Vector2((transform.GetChild(0).position.x - transform.position.x), 0) * 10;
    }
    void DapBoom()
    {
        GameObject boom = (GameObject)Instantiate(Boom, this.transform.GetChild(1).position, Quaternion.identity);
        // Horizontal speed equals the x distance to the player, with 5 upward: a player 4 units
        // away gives (4, 5).
        boom.GetComponent<Rigidbody2D>().velocity = new Vector2((player.transform.position.x - transform.GetChild(1).position.x), 5);
    }
    void DelEnemy()
    {
        Destroy(gameObject);
    }
    void SpawnItem()
    {
        // 10 of 50 values gives a 20% drop chance, then an even split between itemBullet and
        // itemBoom.
        if (Random.Range(0, 50) < 10)
        {
            Instantiate(Random.Range(0, 2) == 0 ? itemBullet : itemBoom, transform.position, Quaternion.identity);
        }
    }
}
