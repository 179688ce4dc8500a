/*
 * Runs a level's scripted flow from the rider's trigger contacts. A "Collide" contact starts the
 * level's intro cutscene, "Ring" contacts step through that level's ring array one ring at a time,
 * and "Final_Point" ends the run. Nearly all state lives on the shared GameManager. The key values
 * are levels (the level index) and park_int1 (the ring index in use), which is checked against
 * park_int as an exclusive upper bound. The coroutines switch the two cutscene canvases on fixed
 * waits; RingIntro, DangerIntro and ThiefIntro end by starting GameManager.Levels_Ins1.
 */
using UnityEngine;
using System.Collections;

public class Player_Horse : MonoBehaviour
{
    /// <summary>
    /// Public, so it is set from outside this script; RingIntro copies the level's
    /// Player_Horses_Prefab position and rotation onto this object.
    /// </summary>
    public GameObject Player;
    GameManager Gameplay;
    Levels_Rings level_ring;
    Character_Escape look_ar;
    public int count;

    void Start()
    {
        // FindObjectOfType returns the first matching active object, or null. The trigger handlers
        // and coroutines below use Gameplay and level_ring directly, so both must be present in
        // the scene when Start runs.
        Gameplay = FindObjectOfType(typeof(GameManager)) as GameManager;
        level_ring = FindObjectOfType(typeof(Levels_Rings)) as Levels_Rings;
        look_ar = FindObjectOfType(typeof(Character_Escape)) as Character_Escape;

        count = 0;
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider hit)
    {
        // The three tag checks are separate ifs, so a collider is handled by whichever tag it
        // carries. A level index outside the listed sets skips both level branches but still runs
        // the shared steps at the end of this block.
        if (hit.gameObject.tag == "Collide")
        {
            // On plain ring levels the collide point reveals element 2 of that level's ring array,
            // bumps park_int1 and moves the rider through RingIntro.
            if (Gameplay.levels == 0 || Gameplay.levels == 3 || Gameplay.levels == 5 || Gameplay.levels == 8)
            {
                if (Gameplay.levels == 0)
                {
                    level_ring.Level_1[2].SetActive(true);
                }

                if (Gameplay.levels == 3)
                {
                    level_ring.Level_4[2].SetActive(true);
                }

                if (Gameplay.levels == 5)
                {
                    level_ring.Level_6[2].SetActive(true);
                }

                if (Gameplay.levels == 8)
                {
                    level_ring.Level_9[2].SetActive(true);
                }

                // The Ring handler uses park_int1 as the index into the level's array, so this
                // increment changes which ring it destroys and reveals next.
                Gameplay.park_int1++;
                StartCoroutine(RingIntro());
            }

            // Rescue levels: each one picks DangerIntro or ThiefIntro, shows element 4 of a ring
            // array or a finish line, and sets the instruction text.
            if (Gameplay.levels == 2 || Gameplay.levels == 4 || Gameplay.levels == 7 || Gameplay.levels == 9)
            {
                if (Gameplay.levels == 2)
                {
                    // StartCoroutine runs only up to the coroutine's first 1.5 s wait, so the
                    // SetActive and text changes below are in place before any of its cutscene
                    // steps run.
                    StartCoroutine(DangerIntro());
                    level_ring.Level_3[4].SetActive(true);
                    Gameplay.ins_text1.text = "Escape the Civilian From Danger";
                }

                if (Gameplay.levels == 4)
                {
                    StartCoroutine(ThiefIntro());
                    Gameplay.Finish_Line[4].SetActive(true);
                    Gameplay.ins_text1.text = "Escape the Civilian From Thief";
                }

                if (Gameplay.levels == 7)
                {
                    StartCoroutine(DangerIntro());
                    level_ring.Level_8[4].SetActive(true);
                    Gameplay.ins_text1.text = "Escape the Civilian From Danger";
                }

                if (Gameplay.levels == 9)
                {
                    StartCoroutine(ThiefIntro());
                    Gameplay.Finish_Line[9].SetActive(true);
                    Gameplay.ins_text1.text = "Escape the Civilian From Thief";
                }

                // Unlike the ring levels, this branch starts no RingIntro, so the Player object is
                // not moved.
                Gameplay.park_int1++;
            }

            Gameplay.Player_Horses[gameplay.count].GetComponent<Animation>().Play("Idle");
            // Horse_Park is indexed by the level number. Its entry is destroyed rather than
            // deactivated.
            Destroy(Gameplay.Horse_Park[Gameplay.levels].gameObject);
            // For levels in the two lists above, the intro coroutine started there turns this
            // canvas off again after 1.5 s.
            Gameplay.CutScene_Canvas.SetActive(true);
            Gameplay.Horse_Button.SetActive(false);
            Gameplay.Player_Control.SetActive(false);
            Gameplay.Player_Control.SetActive(true);
            Gameplay.Player_Control.SetActive(false);
        }

        if (hit.gameObject.tag == "Final_Point")
        {
            Gameplay.Player_Horses[gameplay.count].GetComponent<Animation>().Play("Idle");

            // Levels 2 and 7 play FinishCutscene and hide their finish line. Level 4 hides its
            // finish line and clears GameManager.run straight away. Other levels get run cleared
            // by ControlFreeze 2 s later.
            if (Gameplay.levels == 2)
            {
                Gameplay.CutScene_Canvas.SetActive(true);
                StartCoroutine(FinishCutscene());
                Gameplay.Finish_Line[2].SetActive(false);
            }

            if (Gameplay.levels == 4)
            {
                Gameplay.Finish_Line[4].SetActive(false);
                Gameplay.run = false;
            }

            if (Gameplay.levels == 7)
            {
                Gameplay.CutScene_Canvas.SetActive(true);
                StartCoroutine(FinishCutscene());
                Gameplay.Finish_Line[Gameplay.levels].SetActive(false);
            }
            
            Gameplay.Horse_Button.SetActive(false);
            Gameplay.Player_Control.SetActive(false);

            // ControlFreeze keeps running after this handler returns, so the success flags below
            // are set in the same frame as the contact, before its 2 s delay ends.
            StartCoroutine(ControlFreeze());

            // When fail_canvas is already set, the success flags are left as they are.
            if (!Gameplay.fail_canvas)
            {
                Gameplay.success_canvas = true;
                Gameplay.success = true;
            }
        }


        // Each branch below walks one level's ring array: destroy ring park_int1, advance, then
        // reveal the next ring or, after the last one, Finish_Line[levels]. Example with park_int
        // 3 and park_int1 2: ring 2 is destroyed, park_int1 becomes 3, and 3 < 3 fails, so the
        // finish line is shown. A later Ring contact then matches no branch, because 3 <= 2 is
        // false.
        if (hit.gameObject.tag == "Ring")
        {
            // Level index n uses the array Level_(n+1); here level 0 uses Level_1.
            if (Gameplay.levels == 0 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_1[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    level_ring.Level_1[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 1 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_2[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    level_ring.Level_2[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 2 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_3[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if(Gameplay.park_int1 < Gameplay.park_int)
                {
                    level_ring.Level_3[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    // On level 2, clearing the last ring also shows Escape_People[0];
                    // ControlFreeze hides it again after the finish point.
                    Gameplay.Escape_People[0].SetActive(true);
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 3 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_4[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    level_ring.Level_4[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 4 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_5[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    // On level 4, Escape_People[2] appears when the walk reaches ring index 2,
                    // just before that ring is shown.
                    if(Gameplay.park_int1 == 2)
                    {
                        Gameplay.Escape_People[2].SetActive(true);
                    }
                    
                    level_ring.Level_5[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 5 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_6[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    level_ring.Level_6[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 6 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_7[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    level_ring.Level_7[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 7 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_8[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    // Level 7 activates Escape_People[3] on every ring except the last;
                    // ControlFreeze hides it after the finish point.
                    Gameplay.Escape_People[3].SetActive(true);
                    level_ring.Level_8[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 8 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_9[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    level_ring.Level_9[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }

            if (Gameplay.levels == 9 && Gameplay.park_int1 <= Gameplay.park_int - 1)
            {
                Destroy(level_ring.Level_10[Gameplay.park_int1].gameObject);
                print(Gameplay.park_int1);
                Gameplay.park_int1++;
                print(Gameplay.park_int1);
                if (Gameplay.park_int1 < Gameplay.park_int)
                {
                    // Level 9 mirrors level 4: Escape_People[5] appears when ring index 2 is
                    // reached.
                    if (Gameplay.park_int1 == 2)
                    {
                        Gameplay.Escape_People[5].SetActive(true);
                    }

                    level_ring.Level_10[Gameplay.park_int1].SetActive(true);
                }
                else
                {
                    Gameplay.Finish_Line[Gameplay.levels].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Shows two 1.5 s cutscene cards. Between them it places the Player object at the level's
    /// Player_Horses_Prefab position and rotation, then starts the level instructions about 3 s
    /// after the contact.
    /// </summary>
    IEnumerator RingIntro()
    {
        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene_Canvas.SetActive(false);
        Gameplay.CutScene1_Canvas.SetActive(true);

        Player.transform.position = Gameplay.Player_Horses_Prefab[Gameplay.levels].transform.position;
        Player.transform.rotation = Gameplay.Player_Horses_Prefab[Gameplay.levels].transform.rotation;

        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene1_Canvas.SetActive(false);

        StartCoroutine(Gameplay.Levels_Ins1());
    }

    /// <summary>
    /// Finish cutscene for levels 2 and 7. It uses the same two 1.5 s cards as RingIntro but
    /// neither moves the rider nor calls Levels_Ins1.
    /// </summary>
    IEnumerator FinishCutscene()
    {
        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene_Canvas.SetActive(false);
        Gameplay.CutScene1_Canvas.SetActive(true);

        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene1_Canvas.SetActive(false);
    }

    /// <summary>
    /// Two seconds after the finish point it clears GameManager.run, which Thief_Run reads to stop
    /// moving its character. On levels 2 and 7 it swaps the level's Escape_People entry for an
    /// Escape_People1 entry. It then enables a Players_Horses_RotateCams entry and disables the
    /// matching Players_Horses_Cams entry.
    /// </summary>
    IEnumerator ControlFreeze()
    {
        yield return new WaitForSeconds(2f);
        Gameplay.run = false;

        if (Gameplay.levels == 2)
        {
            Gameplay.Escape_People[0].SetActive(false);
            Gameplay.Escape_People1[gameplay.count].SetActive(true);
        }

        if (Gameplay.levels == 7)
        {
            Gameplay.Escape_People[3].SetActive(false);
            Gameplay.Escape_People1[gameplay.count].SetActive(true);
        }

        Gameplay.Players_Horses_RotateCams[gameplay.count].SetActive(true);
        Gameplay.Players_Horses_Cams[gameplay.count].SetActive(false);

        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Shows the same two 1.5 s cards as RingIntro without moving the Player object, then starts
    /// Levels_Ins1.
    /// </summary>
    IEnumerator DangerIntro()
    {
        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene_Canvas.SetActive(false);
        Gameplay.CutScene1_Canvas.SetActive(true);

        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene1_Canvas.SetActive(false);
        print("OK");
        StartCoroutine(Gameplay.Levels_Ins1());
    }

    /// <summary>
    /// Level 4 uses index 0 of Camera_view, Thief_People and Thief_Peoplerun, plus
    /// Escape_People[1]; any other level uses index 1 and Escape_People[4]. The waits add up to 1.5
    /// + 1.5 + 1 + 1.75 + 0.75 + 1.25 = 7.75 s before Levels_Ins1 starts.
    /// </summary>
    IEnumerator ThiefIntro()
    {
        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene_Canvas.SetActive(false);
        Gameplay.CutScene1_Canvas.SetActive(true);

        if (Gameplay.levels == 4)
        {
            Gameplay.Camera_view[0].SetActive(true);
            Gameplay.Escape_People[1].SetActive(true);
            Gameplay.Thief_People[0].SetActive(true);
        }

        else
        {
            Gameplay.Camera_view[1].SetActive(true);
            Gameplay.Escape_People[4].SetActive(true);
            Gameplay.Thief_People[1].SetActive(true);
        }

        Gameplay.Players_Horses_Cams[gameplay.count].SetActive(false);


        yield return new WaitForSeconds(1.5f);
        Gameplay.CutScene1_Canvas.SetActive(false);

        yield return new WaitForSeconds(1f);
        Gameplay.CutScene_Canvas.SetActive(true);

        // look_around is static, so this sets it for every Character_Escape, not only the instance
        // found in Start.
        Character_Escape.look_around = true;

        yield return new WaitForSeconds(1.75f);

        Gameplay.Escape_People[1].SetActive(false);
        Gameplay.Thief_People[0].SetActive(false);

        if (Gameplay.levels == 4)
        {
            Gameplay.Escape_People[1].SetActive(false);
            Gameplay.Thief_People[0].SetActive(false);
        }

        else
        {
            Gameplay.Escape_People[4].SetActive(false);
            Gameplay.Thief_People[1].SetActive(false);
        }


        yield return new WaitForSeconds(0.75f);

        if (Gameplay.levels == 4)
        {
            Gameplay.Camera_view[0].SetActive(false);
        }

        else
        {
            Gameplay.Camera_view[1].SetActive(false);
        }

        // Re-enables the Players_Horses_Cams entry that was disabled after the first card, as the
        // cutscene canvases swap once more.
        Gameplay.Players_Horses_Cams[gameplay.count].SetActive(true);
        Gameplay.CutScene_Canvas.SetActive(false);
        Gameplay.CutScene1_Canvas.SetActive(true);

        yield return new WaitForSeconds(1.25f);
        Gameplay.CutScene1_Canvas.SetActive(false);
        StartCoroutine(Gameplay.Levels_Ins1());

        yield return new WaitForSeconds(1f);

        // The running thief object appears 1 s after the instructions start, 8.75 s after the
        // coroutine began.
        if (Gameplay.levels == 4)
        {
            Gameplay.Thief_Peoplerun[0].SetActive(true);
        }

        else
        {
            Gameplay.Thief_Peoplerun[1].SetActive(true);
        }
    }
}
