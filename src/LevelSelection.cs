/*
 * Tracks the chosen level within the current mode: the static counter is the position inside the
 * mode's block and leveltoload is the scene index to open, with blocks starting at 2, 12 and 22
 * for modes 0, 1 and 2. Each frame the arrow eases toward the selected point and only that level's
 * description stays visible; Menu reads both statics.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public Transform[] LevelsPoints;
    public GameObject[] LevelsDescriptions;
    public Transform ArrowIndicator;
    public static int counter;
    public static int leveltoload;
    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
        if (ModeSelection.counter.Equals(0))
        {
            leveltoload = 2;
        }
        else if (ModeSelection.counter.Equals(1))
        {
            leveltoload = 12;
        }
        else { leveltoload = 22; }
        for (int i = 0; i < LevelsPoints.Length; i++)
        {
            if (counter.Equals(i))
            {
                // A single 10% Lerp step here; Update keeps closing 10% of the remaining gap each
                // frame, so the glide speed depends on frame rate.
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
    public void LevelLoad(int level)
    {
        if (ModeSelection.counter.Equals(0))
        {
            leveltoload = level;
            counter = level - 2;
        }
        else if (ModeSelection.counter.Equals(1))
        {
            leveltoload = level;
            // Example: in mode 1, LevelLoad(15) stores 15 and sets counter to 3, so the arrow
            // heads for LevelsPoints[3].
            counter = level - 12;
        }
        else { leveltoload = level; counter = level - 22; }
    }
}
