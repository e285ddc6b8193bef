/*
 * Base for ground enemies: Update turns the body toward the player and walks while move is set,
 * Move alternates short runs with a random attack choice, and triggers or collisions tagged
 * BulletPlayer, KnifePlayer or BoomPlayer end in a death clip. Subclasses must set player and anim
 * before the first Update. Once isDie is set, turning, walking and attacks stop.
 */
using UnityEngine;
using System.Collections;

public class CommonAction : MonoBehaviour
{

    protected Animator anim;


    protected bool isDie;
    protected int HP;
    protected GameObject player;
    protected bool move;
    protected ControllSound cs;

    void Start()
    {
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    void Update()
    {
        if (!isDie)
        {
            // The 0.2-unit dead zone stops walking when the enemy is level with the player, so it
            // does not keep flipping.
            if (transform.position.x < player.transform.position.x - 0.2f)
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else
                if (transform.position.x > player.transform.position.x + 0.2f)
                {
                    transform.eulerAngles = Vector3.zero;
                }
                else
                {
                    move = false;
                }
            if (move)
            {
                // Vector3.left is in local space, so with the 180° y turn the enemy walks right,
                // always toward the player.
                transform.Translate(Vector3.left * 3 * Time.deltaTime);
                anim.Play("Run");
            }
        }
    }

    /// <summary>
    /// pos is only handed on to the next Move; steering comes from Update tracking the live player
    /// position.
    /// </summary>
    protected IEnumerator Move(Vector3 pos, string run, string idle)
    {
        move = true;
        anim.Play(run);
        yield return new WaitForSeconds(Random.Range(0.5f, 1f));
        if (!isDie)
        {
            move = false;
            anim.Play(idle);
            // Any collider on layer 10 within 1 unit forces the melee clip; otherwise 0, 1 and 2
            // are equally likely, and 1 chains another run.
            if (Physics2D.OverlapCircle(this.transform.position, 1, 1 << 10) != null)
            {
                Attack("ChemDao");
            }
            else
                switch (Random.Range(0, 3))
                {
                    case 0:
                        Attack("NemBoom");
                        break;
                    case 1:
                        StartCoroutine(Move(pos, run, idle));
                        break;
                    case 2:
                        Attack("FireHandGun");
                        break;
                }
        }
    }

    protected void Attack(string action)
    {
        if (!isDie)
            anim.Play(action);
    }

    protected void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("BulletPlayer"))
        {
            // Bullets cost one HP each; the knife and the bomb kill at once regardless of HP.
            HP--;
            StartCoroutine(ChangeColor());
            if (HP <= 0 && !isDie)
            {
                gameObject.layer = LayerMask.NameToLayer("Igno");
                Die("Die1");
                isDie = true;
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    cs.PlaySoundEnemy(SoundEnemy.DieBullet);
                }
            }
        }
        else
            if (coli.CompareTag("KnifePlayer") && !isDie)
            {
                StartCoroutine(ChangeColor());
                gameObject.layer = LayerMask.NameToLayer("Igno");
                Die("Die2");
                isDie = true;
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    cs.PlaySoundEnemy(SoundEnemy.DieKnife);
                    cs.PlaySoundPlayer(SoundPlayer.DapChao);
                }
            }
    }

    protected void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.CompareTag("BoomPlayer") && !isDie)
        {
            StartCoroutine(ChangeColor());
            gameObject.layer = LayerMask.NameToLayer("Igno");
            Die("Die3");
            isDie = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                cs.PlaySoundEnemy(SoundEnemy.DieBoom);
            }

        }
    }

    IEnumerator ChangeColor()
    {
        // Lerp at 0.1 gives (1, 0.9, 0.9), a pale red tint, reset to white after 0.1 seconds.
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.red, Color.white, 0.1f);
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, Color.white, 1);
    }

    protected void Die(string s)
    {
        isDie = true;
        anim.Play(s);
    }
}
