/*
 * Shows the enemy superhero objects for the current round once, at startup. It reads
 * Gameplay.levels to choose a group of GameObject arrays and gameplay.count to choose which index
 * in each array to enable. Only the levels values 0, 1, 3, 5, 6 and 8 and the count values 0 to 3
 * enable anything. Objects are only switched on here and never switched off, so anything already
 * active stays active.
 */
using UnityEngine;

public class EnemySuperhero_Selection : MonoBehaviour {

    /// <summary>
    /// Every array here is indexed directly without a length check, so each must be long enough for
    /// the highest index used below; level1, level6h4, level2h2, level4h4, level7h2 and level9h4
    /// need four elements.
    /// </summary>
    public GameObject[] level1;
    public GameObject[] level2h1;
    public GameObject[] level2h2;
    public GameObject[] level4h1;
    public GameObject[] level4h3;
    public GameObject[] level4h4;
    public GameObject[] level6h4;
    public GameObject[] level7h1;
    public GameObject[] level7h2;
    public GameObject[] level9h1;
    public GameObject[] level9h3;
    public GameObject[] level9h4;

    private GameManager Gameplay;

    // Use this for initialization
    void Start () {

        // FindObjectOfType returns null if the scene has no GameManager, and the levels read that
        // follows would then throw.
        Gameplay = FindObjectOfType(typeof(GameManager)) as GameManager;

        if (Gameplay.levels == 0)
        {
            // Each count shows a different element of level1: count 0 shows 1, 1 shows 3, 2 shows
            // 0 and 3 shows 2.
            if (gameplay.count == 0)
            {
                level1[1].SetActive(true);
            }
            else if(gameplay.count == 1)
            {
                level1[3].SetActive(true);
            }
            else if(gameplay.count == 2)
            {
                level1[0].SetActive(true);
            }
            else if (gameplay.count == 3)
            {
                level1[2].SetActive(true);
            }
        }

        if(Gameplay.levels == 1)
        {
            // The first array always gets 0 or 1 and the second 2 or 3, and the four counts cover
            // all four pairings.
            if (gameplay.count == 0)
            {
                level2h1[1].SetActive(true);
                level2h2[2].SetActive(true);
            }
            else if(gameplay.count == 1)
            {
                level2h1[0].SetActive(true);
                level2h2[3].SetActive(true);
            }
            else if(gameplay.count == 2)
            {
                level2h1[1].SetActive(true);
                level2h2[3].SetActive(true);
            }
            else if(gameplay.count == 3)
            {
                level2h1[0].SetActive(true);
                level2h2[2].SetActive(true);
            }
        }

        if (Gameplay.levels == 3)
        {
            // Each count skips the index equal to itself from 0 to 3 and gives the other three, in
            // order, to the three arrays; for example, count 1 skips index 1, giving 0, 2 and 3.
            if (gameplay.count == 0)
            {
                level4h1[1].SetActive(true);
                level4h3[2].SetActive(true);
                level4h4[3].SetActive(true);
            }
            else if(gameplay.count == 1)
            {
                level4h1[0].SetActive(true);
                level4h3[2].SetActive(true);
                level4h4[3].SetActive(true);
            }
            else if (gameplay.count == 2)
            {
                level4h1[0].SetActive(true);
                level4h3[1].SetActive(true);
                level4h4[3].SetActive(true);
            }
            else if (gameplay.count == 3)
            {
                level4h1[0].SetActive(true);
                level4h3[1].SetActive(true);
                level4h4[2].SetActive(true);
            }
        }

        if(Gameplay.levels == 5)
        {
            // Each count maps level6h4 to a different element, so all four are reachable: 2, 0, 3,
            // then 1.
            if (gameplay.count == 0)
            {
                level6h4[2].SetActive(true);
            }
            else if (gameplay.count == 1)
            {
                level6h4[0].SetActive(true);
            }
            else if (gameplay.count == 2)
            {
                level6h4[3].SetActive(true);
            }
            else if (gameplay.count == 3)
            {
                level6h4[1].SetActive(true);
            }
        }

        if(Gameplay.levels == 6)
        {
            // The index pairs match the levels 1 block exactly.
            if (gameplay.count == 0)
            {
                level7h1[1].SetActive(true);
                level7h2[2].SetActive(true);
            }
            else if (gameplay.count == 1)
            {
                level7h1[0].SetActive(true);
                level7h2[3].SetActive(true);
            }
            else if (gameplay.count == 2)
            {
                level7h1[1].SetActive(true);
                level7h2[3].SetActive(true);
            }
            else if (gameplay.count == 3)
            {
                level7h1[0].SetActive(true);
                level7h2[2].SetActive(true);
            }
        }

        if(Gameplay.levels == 8)
        {
            // The index choices match the levels 3 block, skipping the index equal to count.
            if (gameplay.count == 0)
            {
                level9h1[1].SetActive(true);
                level9h3[2].SetActive(true);
                level9h4[3].SetActive(true);
            }
            else if (gameplay.count == 1)
            {
                level9h1[0].SetActive(true);
                level9h3[2].SetActive(true);
                level9h4[3].SetActive(true);
            }
            else if (gameplay.count == 2)
            {
                level9h1[0].SetActive(true);
                level9h3[1].SetActive(true);
                level9h4[3].SetActive(true);
            }
            else if (gameplay.count == 3)
            {
                level9h1[0].SetActive(true);
                level9h3[1].SetActive(true);
                level9h4[2].SetActive(true);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
