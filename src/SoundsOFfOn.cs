using UnityEngine;

/// <summary>
/// Silences each listed sound once at start. Every entry needs an AudioSource.
/// </summary>
public class SoundsOFfOn : MonoBehaviour
{
 
    public GameObject[] AudioSounds;
    // Start is called before the first frame update
    void Start()
    {
        foreach(GameObject g in AudioSounds)
        {
            g.GetComponent<AudioSource>().volume = 0;
        }
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
