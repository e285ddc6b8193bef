/*
 * Handles an enemy bomb: when it touches the player or the ground, it becomes kinematic so physics
 * stops moving it, then plays its "Bang" animation and the blast sound; Del removes it.
 */
using UnityEngine;


public class BoomEnemy : MonoBehaviour
{
    ControllSound cs;
    // Use this for initialization
    void Start()
    {
        cs = FindObjectOfType(typeof(ControllSound)) as ControllSound;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D coli)
    {
        if (coli.CompareTag("Player") || coli.CompareTag("ground"))
        {
            GetComponent<Rigidbody2D>().isKinematic = true;
            GetComponent<Animator>().Play("Bang");
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                cs.PlaySoundPlayer(SoundPlayer.BoomNo);
            }
        }
    }

    void Del()
    {
        Destroy(gameObject);
    }
}
