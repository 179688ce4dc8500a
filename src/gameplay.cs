using UnityEngine;

public class gameplay : MonoBehaviour
{
    // The chosen horse, 0 to 3, read by the level scripts.
    public static int count;
}
