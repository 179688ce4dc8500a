using UnityEngine;

public class Character_Escape : MonoBehaviour {
    public GameObject character;
    public Animator anim;
    /// <summary>
    /// Static, so one flag is shared by every instance and by any code that sets it.
    /// </summary>
    public static bool look_around = false;
	// Use this for initialization
	void Start () {
        // Cleared on each Start so the shared flag does not carry over into a reloaded scene.
        look_around = false;
        anim = anim.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // While the flag is false, the character stays in the looking-around state.
        if(!look_around)
        {
           anim.Play("S_Looking_around");
        }

        // Once the flag is set, the character switches to pointing.
        if(look_around)
        {
            anim.Play("S_pointing_A");
        }

    }
}
