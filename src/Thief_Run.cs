/*
 * Moves a character forward along its local forward axis while the shared GameManager.run flag is
 * set, playing "RM_Run", and plays "S_Pray_A" otherwise. Downward gravity is applied through
 * CharacterController.Move every frame, whatever the flag says. The YAxisTransform and
 * XAxisTransform setters can point each controller at another transform's component; setting one
 * to null drops that controller and zeroes its gravity.
 */
using UnityEngine;

public class Thief_Run : MonoBehaviour
{
    GameManager Gameplay;

    public Animator anim;

    /// <summary>
    /// Units per second along local forward, scaled by Time.deltaTime.
    /// </summary>
    public float movespeed = 10.0f;
    /// <summary>
    /// Downward speed passed to CharacterController.Move each frame; a value of 0 or less skips it.
    /// At 20 and a 0.0167 s frame, that is about 0.33 units down.
    /// </summary>
    public float yAxisGravity = 20.0f;
    public Transform yAxisTransform;
    public Transform xAxisTransform;
    CharacterController yAxisCharacterController;
    CharacterController xAxisCharacterController;
    public float xAxisGravity;

    public bool run;

    // Use this for initialization
    void Start()
    {
        Gameplay = FindObjectOfType(typeof(GameManager)) as GameManager;

        yAxisCharacterController = gameObject.GetComponent<CharacterController>();
        xAxisCharacterController = gameObject.GetComponent<CharacterController>();

        anim = anim.GetComponent<Animator>();
    }

    void Update()
    {
        if (!Gameplay.run)
        {
            anim.Play("S_Pray_A");
        }

        if (Gameplay.run)
        {
            anim.Play("RM_Run");

            if (!run)
            {
                gameObject.transform.Translate(Vector3.forward * movespeed * Time.deltaTime);
            }

            else if (run)
            {
                gameObject.transform.Translate(Vector3.forward * movespeed * Time.deltaTime);
            }
        }

        // A null controller or non-positive gravity skips the Move for that axis.
        if (xAxisCharacterController != null && xAxisGravity > 0)
        {
            xAxisCharacterController.Move(Vector3.down * xAxisGravity * Time.deltaTime);
        }

        if (yAxisCharacterController != null && yAxisGravity > 0)
        {
            yAxisCharacterController.Move(Vector3.down * yAxisGravity * Time.deltaTime);
        }
    }

    public Transform YAxisTransform
    {
        get { return yAxisTransform; }
        set
        {
            // The setter also looks up the CharacterController on the new transform, so the
            // gravity code below moves that object instead.
            yAxisTransform = value;
            if (yAxisTransform != null)
                yAxisCharacterController = (CharacterController)yAxisTransform.GetComponent(typeof(CharacterController));
            else
            {
                yAxisCharacterController = null;
                yAxisGravity = 0f;
            }
        }
    }

    public Transform XAxisTransform
    {
        get { return xAxisTransform; }
        set
        {
            xAxisTransform = value;
            if (xAxisTransform != null)
                xAxisCharacterController = (CharacterController)xAxisTransform.GetComponent(typeof(CharacterController));
            else
            {
                xAxisCharacterController = null;
                xAxisGravity = 0f;
            }
        }
    }

    void OnCollisionEnter(Collision hit)
    {
        // Contact with a collider tagged "CollisionE" sets the run field.
        if(hit.gameObject.tag == "CollisionE")
        {
            run = true;
            print("Ok");
            gameObject.transform.Rotate(0f, 0f, 0f);
        }
    }
}
