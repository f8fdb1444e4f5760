/*
 * Lets the player pick one of three modes, kept in the static counter that LevelSelection and Menu
 * read. Each frame it shows the lock icon and hides the next button for a mode whose unlock flag
 * in PlayerPrefs is not 1, eases the arrow toward the selected point and shows only that mode's
 * description. The Level1 to Level3 handlers set the mode and reset LevelSelection to the first
 * level of its block.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
    public Transform[] LevelsPoints;
    public GameObject[] LevelsDescriptions;
    public Transform ArrowIndicator;
    public static int counter;
    public GameObject[] LockModes;
    public GameObject NextButton;
    // Start is called before the first frame update
    void Start()
    {
        // Returns to mode 0 whenever this component starts, even if a mode was chosen earlier.
        counter = 0;
        for (int i = 0; i < LevelsPoints.Length; i++)
        {
            if (counter.Equals(i))
            {
                ArrowIndicator.transform.position = Vector3.Lerp(ArrowIndicator.transform.position, LevelsPoints[i].transform.position, 0.1f);
                LevelsDescriptions[i].SetActive(true);
            }
            else
            {
                LevelsDescriptions[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Mode 1 opens once Level5 is flagged 1 and mode 2 once Level18 is; LockModes[0] and [1]
        // are their lock icons. GetInt returns 0 for a missing key, so without saved flags the
        // selected mode shows as locked.
        if (counter.Equals(1))
        {
            if (!PlayerPrefs.GetInt("Level5").Equals(1))
            {
                LockModes[0].SetActive(true); LockModes[1].SetActive(false);
                NextButton.SetActive(false);
            }
            else
            {
                LockModes[0].SetActive(false); LockModes[1].SetActive(false);
                NextButton.SetActive(true);
            }
        }
        if (counter.Equals(2))
        {
            if (!PlayerPrefs.GetInt("Level18").Equals(1))
            {
                LockModes[0].SetActive(false); LockModes[1].SetActive(true);
                NextButton.SetActive(false);
            }
            else
            {
                LockModes[0].SetActive(false); LockModes[1].SetActive(false);
                NextButton.SetActive(true);
            }
        }
        // Mode 0 has no requirement; for a counter above 2 none of these branches run and the lock
        // UI keeps its previous state.
        if (counter.Equals(0)) { LockModes[0].SetActive(false); LockModes[1].SetActive(false); NextButton.SetActive(true);
        }
        for (int i = 0; i < LevelsPoints.Length; i++)
        {
            if (counter.Equals(i))
            {
                ArrowIndicator.transform.position = Vector3.Lerp(ArrowIndicator.transform.position, LevelsPoints[i].transform.position, 0.1f);
                LevelsDescriptions[i].SetActive(true);
            }
            else
            {
                LevelsDescriptions[i].SetActive(false);
            }
        }
    }
    public void Level1()
    {
        counter = 0;
        // Each mode sets the first scene index of its block, matching the 2, 12 and 22 offsets in
        // LevelSelection, and selects that first level.
        LevelSelection.leveltoload = 2;
        LevelSelection.counter = 0;
    }
    public void Level2()
    {
        counter = 1;
        LevelSelection.leveltoload = 12;
        LevelSelection.counter = 0;
    }
    public void Level3()
    {
        counter = 2;
        LevelSelection.leveltoload = 22;
        LevelSelection.counter = 0;
    }
}
