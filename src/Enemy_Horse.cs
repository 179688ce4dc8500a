using UnityEngine;

public class Enemy_Horse : MonoBehaviour {
    private GameManager Gameplay;
    // Use this for initialization
    void Start () {
        // Looks up the GameManager at Start.
        Gameplay = FindObjectOfType(typeof(GameManager)) as GameManager;

    }

    // Update is called once per frame
    void Update () {

	}
}
