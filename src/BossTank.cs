/*
 * Runs a boss that, when cha is set, rolls left for a short random time once on screen, stops,
 * sets cf.MoveHor to false, and fires a gravity-free shot every 2 to 3 seconds until its HP runs
 * out. HP is public and is not set here; bullets take 1 and knives and bombs take 5. On death it
 * enables the Animators on children 0 to 3 and on itself, plays "No2" on child 4 and sets
 * cf.MoveHor back to true, so the object needs at least five children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossTank : MonoBehaviour
{
    public int HP;
    public GameObject Dan;
    public Transform pos;
    public bool cha;
    bool move;
    public CameraFollow cf;
    ControllSound cs;
    bool isDie;
    

    // Use this for initialization
    void Start()
    {
        
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            transform.Translate(Vector3.left * 5 * Time.deltaTime);
        }
    }

    /// <summary>
    /// Unity runs OnBecameVisible as a coroutine when it returns IEnumerator, which lets it wait
    /// here. The roll lasts 0.5 to 1 second at 5 units per second, covering 2.5 to 5 units.
    /// </summary>
    IEnumerator OnBecameVisible()
    {
        if (cha)
        {

            move = true;
            yield return new WaitForSeconds(Random.Range(0.5f, 1f));

            move = false;
            cf.MoveHor = false;
            StartCoroutine(KhaiHoa());
        }
    }

    IEnumerator KhaiHoa()
    {
        GameObject g = (GameObject)Instantiate(Dan, pos.position, Quaternion.identity);
        g.GetComponent<Rigidbody2D>().gravityScale = 0;
        // The shot goes left in world space at 10 units per second whatever the tank's rotation.
        g.GetComponent<Rigidbody2D>().velocity = Vector2.left * 10;
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            cs.PlaySoundEnemy(SoundEnemy.ShortGun);
        }
        yield return new WaitForSeconds(Random.Range(2f, 3f));
        // Each shot schedules the next as a new coroutine; the chain ends at the first check that
        // finds HP at zero or below.
        if (HP > 0)
            StartCoroutine(KhaiHoa());
    }

    void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("BulletPlayer"))
        {
            HP -= 1;
            StartCoroutine(ChangeColor());
        }
        else if (coli.CompareTag("KnifePlayer"))
        {
            HP -= 5;
            StartCoroutine(ChangeColor());
        }

        if (HP <= 0 && !isDie)
        {
            isDie = true;
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(i).GetComponent<Animator>().enabled = true;
            }
            transform.GetChild(4).GetComponent<Animator>().Play("No2");
            GetComponent<Animator>().enabled = true;
            cf.MoveHor = true;
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
            }
            
        }
    }

    void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.CompareTag("BoomPlayer"))
        {
            HP -= 5;
            StartCoroutine(ChangeColor());
        }
        // This check runs after any collision, not only a bomb; isDie makes the death steps run
        // once.
        if (HP <= 0 && !isDie)
        {
            isDie = true;
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(i).GetComponent<Animator>().enabled = true;
            }
            transform.GetChild(4).GetComponent<Animator>().Play("No2");
            GetComponent<Animator>().enabled = true;
            cf.MoveHor = true;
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

    void DelObj()
    {
        Destroy(gameObject);
    }
    
}
