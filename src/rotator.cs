/*
 * Spins the object each frame at direction × speed degrees per second.
 */
using UnityEngine;

public class rotator : MonoBehaviour
{
    public float speed;
    public Vector3 direction = Vector3.zero;

    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(direction * Time.deltaTime * speed);
    }
}
