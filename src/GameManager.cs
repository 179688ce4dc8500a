using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Level state shared by the horse and vehicle scripts. The objects are set in the Inspector, and
/// the arrays are indexed by level or by the chosen horse.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int levels;
    public int park_int;
    public int park_int1;
    public Text ins_text1;
    public GameObject[] Finish_Line;
    public GameObject[] Horse_Park;
    public GameObject CutScene_Canvas;
    public GameObject CutScene1_Canvas;
    public GameObject Horse_Button;
    public GameObject Player_Control;
    public GameObject[] Player_Horses;
    public GameObject[] Player_Horses_Prefab;
    public GameObject[] Escape_People;
    public GameObject[] Escape_People1;
    public GameObject[] Thief_People;
    public GameObject[] Thief_Peoplerun;
    public GameObject[] Camera_view;
    public GameObject[] Players_Horses_RotateCams;
    public GameObject[] Players_Horses_Cams;
    public bool run;
    public bool fail_canvas;
    public bool success_canvas;
    public bool success;
    public bool fail;

    /// <summary>
    /// Level instructions: ins_text1 shows for 3 s, then the controls come back and run starts the
    /// civilians and the thief.
    /// </summary>
    public IEnumerator Levels_Ins1()
    {
        ins_text1.gameObject.SetActive(true);

        yield return new WaitForSeconds(3f);
        ins_text1.gameObject.SetActive(false);
        Player_Control.SetActive(true);
        Horse_Button.SetActive(true);
        run = true;
    }
}
