/*
 * Moves three objects between three anchor points as a rotating menu. Click steps a counter
 * through 1, 2, 0 and back to 1, and every frame Update eases each object toward the point that
 * the current counter gives it. Both arrays must hold at least three elements, because indices 0
 * to 2 are read directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotatingMenu : MonoBehaviour
{
    public Transform[] RotatingPoints;
    public Transform[] ObjectsToRotate;
    /// <summary>
    /// Selects which of the three layouts is active. Only 0, 1 and 2 are handled, and Click keeps
    /// it in that range.
    /// </summary>
    int counter;
    // Start is called before the first frame update
    void Start()
    {
        counter = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (counter.Equals(1))
        {
            
            // Each frame covers 10% of the remaining gap, so an object 10 units away is 9 away
            // after one frame and about 3.5 away after ten.
            ObjectsToRotate[0].transform.position = Vector3.Lerp(ObjectsToRotate[0].transform.position, RotatingPoints[1].transform.position, 0.1f);
            ObjectsToRotate[1].transform.position = Vector3.Lerp(ObjectsToRotate[1].transform.position, RotatingPoints[0].transform.position, 0.1f);
            ObjectsToRotate[2].transform.position = Vector3.Lerp(ObjectsToRotate[2].transform.position, RotatingPoints[2].transform.position, 0.1f);


        }


        if (counter.Equals(0))
        {

            ObjectsToRotate[0].transform.position = Vector3.Lerp(ObjectsToRotate[0].transform.position, RotatingPoints[2].transform.position, 0.1f);
            ObjectsToRotate[1].transform.position = Vector3.Lerp(ObjectsToRotate[1].transform.position, RotatingPoints[1].transform.position, 0.1f);
            ObjectsToRotate[2].transform.position = Vector3.Lerp(ObjectsToRotate[2].transform.position, RotatingPoints[0].transform.position, 0.1f);


        }

        if (counter.Equals(2))
        {

            ObjectsToRotate[0].transform.position = Vector3.Lerp(ObjectsToRotate[0].transform.position, RotatingPoints[0].transform.position, 0.1f);
            ObjectsToRotate[1].transform.position = Vector3.Lerp(ObjectsToRotate[1].transform.position, RotatingPoints[2].transform.position, 0.1f);
            ObjectsToRotate[2].transform.position = Vector3.Lerp(ObjectsToRotate[2].transform.position, RotatingPoints[1].transform.position, 0.1f);


        }

    }

    public void Click()
    {
        if(counter < 2)
        {
            counter++;
        }
        
        else
        {
            counter = 0;
        }
    }
}
