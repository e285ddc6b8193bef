/*
 * Object that hops in with velocity (-5, 5) when seen, plays "XongLen" on landing, and after
 * Count's sixth call turns around, drops its physics and runs off at 7 units per second, being
 * destroyed only after that when it leaves view.
 */
using UnityEngine;

public class TuongQuan : MonoBehaviour
{
    int count;
    bool ChayMau;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (ChayMau)
        {
            // Local left after the 180° y turn is world right.
            transform.Translate(Vector3.left * 7 * Time.deltaTime);
        }
    }
    void OnBecameInvisible()
    {
        if (ChayMau)
        {
            Destroy(gameObject);
        }
    }
    void OnBecameVisible()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 5);
        GetComponent<Animator>().Play("TuongQuanNhay");
    }
    void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.CompareTag("ground"))
        {
            GetComponent<Animator>().Play("XongLen");
        }
    }
    void Count()
    {
        count++;
        if (count > 5)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            Destroy(GetComponent<Rigidbody2D>());
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Animator>().Play("ChayThoi");
            ChayMau = true;
        }
    }
}
