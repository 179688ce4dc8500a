using UnityEngine;

public class Character_Run : MonoBehaviour {
    public Animation Runn;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Public entry point that starts the "Run" clip on the assigned Animation.
    /// </summary>
    public void Run()
    {
        Runn.Play("Run");
    }
}
