/*
 * Cycles a three-step master volume control. SoundChange moves a counter through 2, 0, 1 and back
 * to 2. Every frame Update eases the knob toward the matching position, sets AudioListener.volume
 * to 0, 0.5 or 1, and shows only the ColorBuffer entry whose index equals the counter.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
    public Transform[] Position;
    public Transform Knob;

    public GameObject[] ColorBuffer;
    /// <summary>
    /// Starting at 2 means full volume, with the knob heading to Position[2] on the first frame.
    /// </summary>
    int counter = 2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (counter.Equals(0))
        {

            Knob.transform.position = Vector3.Lerp(Knob.transform.position, Position[0].transform.position, 0.1f);
            AudioListener.volume = 0;
        } else if (counter.Equals(1))
        {

            Knob.transform.position = Vector3.Lerp(Knob.transform.position, Position[1].transform.position, 0.1f);
            AudioListener.volume = 0.5f;
        }else if (counter.Equals(2))
        {

            Knob.transform.position = Vector3.Lerp(Knob.transform.position, Position[2].transform.position, 0.1f);
            AudioListener.volume = 1;
        }
        else
        {

        }

        // Entries past index 2 stay inactive, since counter never exceeds 2.
        for(int a=0; a<ColorBuffer.Length; a++)
        {
            if (counter.Equals(a))
            {
                ColorBuffer[a].SetActive(true);
            }
            else
            {
                ColorBuffer[a].SetActive(false);
            }
        }

    }

    public void SoundChange()
    {
        if (counter < 2)
        {
            counter++;
        }

        else
        {
            counter = 0;
        }
    }

}
