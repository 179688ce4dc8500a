/*
 * While the GameManager's run flag is set, moves this object forward each frame and plays its Walk
 * animation.
 */
using UnityEngine;

public class Escape_People : MonoBehaviour {
    private GameManager Gameplay;
    public Animation anim;
    public float movespeed = 25;
	// Use this for initialization
	void Start () {
        Gameplay = FindObjectOfType(typeof(GameManager)) as GameManager;
        anim = anim.GetComponent<Animation>();
	}

	// Update is called once per frame
	void Update () {

        if(Gameplay.run)
        {
            // Scaling by Time.deltaTime makes movespeed a distance per second rather than per
            // frame.
            transform.Translate(Vector3.forward * movespeed * Time.deltaTime);
            GetComponent<Animation>().Play("Walk");
        }

	}
}
