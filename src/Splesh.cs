using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Splesh : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine("Load");
    }

    /// <summary>
    /// Waits 10 seconds, then loads the scene at build index 1.
    /// </summary>
    IEnumerator Load()
    {
        yield return new WaitForSeconds(10);
        SceneManager.LoadScene(1);
    }
}
