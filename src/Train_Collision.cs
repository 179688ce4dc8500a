using UnityEngine;

public class Train_Collision : MonoBehaviour {
    public GameObject Train;
    private float speed = 51f;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        // Moves along the train's own local forward axis at 51 units per second, scaled by frame
        // time so the speed does not depend on frame rate.
        Train.transform.Translate(Vector3.forward * Time.deltaTime * speed);

    }
}
