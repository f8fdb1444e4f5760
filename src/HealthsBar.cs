/*
 * Shows a world-space health bar over a damaged object for one second after each hit, filling it
 * with the DamageManager's current HP divided by the HP read at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class HealthsBar : MonoBehaviour
{
    public Image healthBar;
    private float hp;
    private float MaxHealth;
    public GameObject Canvas;
    // Start is called before the first frame update
    void Start()
    {
       
        hp = 100;
        MaxHealth = gameObject.GetComponent<DamageManager>().HP;
        Canvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Hit(int gethp) {
        Canvas.transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
        Canvas.SetActive(true);
        gethp= gameObject.GetComponent<DamageManager>().HP;
        healthBar.fillAmount = gethp / MaxHealth;
        // Stopping before restarting resets the one-second timer, so repeated hits keep the bar
        // visible until a second after the last one.
        StopCoroutine("healthoff");
        StartCoroutine("healthoff");
    }
    IEnumerator healthoff() {
        yield return new WaitForSeconds(1);
        Canvas.SetActive(false);
    }
}
