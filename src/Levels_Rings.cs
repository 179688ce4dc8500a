using UnityEngine;

/// <summary>
/// Rings of each horse level, set in the Inspector. Level_1 serves level index 0.
/// </summary>
public class Levels_Rings : MonoBehaviour
{
    public GameObject[] Level_1;
    public GameObject[] Level_2;
    public GameObject[] Level_3;
    public GameObject[] Level_4;
    public GameObject[] Level_5;
    public GameObject[] Level_6;
    public GameObject[] Level_7;
    public GameObject[] Level_8;
    public GameObject[] Level_9;
    public GameObject[] Level_10;
}
