/*
 * Shows a score pop-up and a skull. CounteButton puts both back at their Start positions and shows
 * them. A coroutine counts Score up to the target over speed seconds, waits another speed seconds,
 * plays the image's animation and hides it 0.8 seconds later. The skull plays its clip and hides
 * after 0.8 seconds. Update copies Score into the text every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ScoreCounting : MonoBehaviour
{
    public float speed;
    public int Score;
    public Text TextScore;
    public GameObject ScoreImage;

    public GameObject KillSkull;
    public AnimationClip ScoreAnim;
    public AnimationClip skull;
    Vector3 position;
    Vector3 positionskull;
    // Start is called before the first frame update
    void Start()
    {
        ScoreImage.SetActive(false);
        position = ScoreImage.transform.position;
        positionskull = KillSkull.transform.position;

        KillSkull.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        TextScore.text = Score.ToString();
    }
    
    public void CounteButton(int Scoretocount)
    {

        ScoreImage.transform.position = position;
        KillSkull.transform.position = positionskull;
        ScoreImage.SetActive(true);
        StartCoroutine("countto",Scoretocount);

        KillSkull.SetActive(true);
        KillSkull.GetComponent<Animation>().Play(skull.name);
        StartCoroutine("SkullofObject");


    }

    IEnumerator countto(int Target)
    {

        // Counting starts from the current Score. With Score 0, Target 100 and speed 2, progress
        // is 0.5 at one second and Score shows 50; the int cast truncates.
        int start = Score;

        // If speed is 0 or less, the loop never runs and Score jumps straight to Target.
        for (float timer = 0; timer < speed; timer += Time.deltaTime)
        {
            float progress = timer / speed;
            Score = (int)Mathf.Lerp(start, Target, progress);
            yield return null;
        }
        Score = Target;

        StartCoroutine("progress",speed);
    }
    IEnumerator progress(float time)
    {
        yield return new WaitForSeconds(time);

        ScoreImage.GetComponent<Animation>().Play();

        StartCoroutine("OffAnimation");

    }
    IEnumerator OffAnimation()
    {
        yield return new WaitForSeconds(0.8f);
        ScoreImage.SetActive(false);
    }
   IEnumerator SkullofObject()
    {
        yield return new WaitForSeconds(0.8f);
        KillSkull.SetActive(false);
    }
}
