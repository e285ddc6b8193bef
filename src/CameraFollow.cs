/*
 * Slides the camera right toward the player while MoveHor is set, and on ChangePosition moves on
 * to the next map section.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject player;
    float speed;
    public bool MoveHor;
    public GameObject[] map;
    public GameObject NextLevel;
    int indexMap;
    void Start()
    {
        speed = 15;
        indexMap = 0;
    }

    void Update()
    {
        // Only follows rightward; y is pinned to 0 and z to -10, at 15 units per second.
        if (transform.position.x < player.transform.position.x && MoveHor)
        {
            float step = Time.deltaTime * speed;
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x, 0, -10), step);
        }


    }

    public void ChangePosition()
    {
        player.transform.position = new Vector3(transform.position.x + 8, 4, 0);
        iTween.ScaleTo(NextLevel, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
        map[indexMap].SetActive(true);
        // The third call (indexMap 2) shows map[2] and destroys map[0], so two sections stay
        // loaded.
        if (indexMap >= 2)
            Destroy(map[indexMap - 2]);
        MoveHor = true;
        indexMap++;
    }
}
