using UnityEngine;


public class ItemsSeletion : MonoBehaviour
{
    public GameObject[] items;
    private int counter;
    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame, only the item at counter is active and all the others are hidden.
        for (int i = 0; i < items.Length; i++) 
        {
            if (counter.Equals(i))
            {
                items[i].SetActive(true);
            }
            else {
                items[i].SetActive(false);
            }
        }
    }
   public void left() {
        if (counter > 0)
        {
            counter--;
        }
    }
    public void right() {
        // Stops at the last index, so counter stays within 0 to items.Length - 1.
        if (counter > -1 && counter<items.Length-1) {
            counter++;
        }
    }
}
