/*
 * Drives the main menu's panels: button handlers switch which GameObjects are active, moving from
 * the main menu to mode selection, then a mode's level list, then a loading screen that opens the
 * chosen scene. Starting the game or a level needs a positive float Energy value in PlayerPrefs,
 * and each level start spends 0.1 of it. Every frame it reads LevelSelection's static counter and
 * leveltoload to lock or unlock the chosen level by a PlayerPrefs flag stored under the previous
 * entry of LevelUnlock. Most handlers play PressedSound on this object's AudioSource first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class Menu : MonoBehaviour
{
    public GameObject MenuObject;
    public GameObject StoreObject;
    public GameObject ExitObject;
    public GameObject SettingObject;
    public GameObject[] MenuTopStore;
    public GameObject Levelselection;
    public GameObject Modeselection;
    public GameObject[] Modes;
    /// <summary>
    /// Indexed by scene index minus 2, as Update matches i against leveltoload - 2.
    /// </summary>
    public List<string> LevelUnlock ;
    public GameObject[] LockObject;
    public GameObject[] NextButton;
    public GameObject Loading;
    public AudioClip PressedSound;
    private bool ads;
    public static bool novideoAvailable = false;
    public GameObject IAPPanel;
    // Start is called before the first frame update
    void Start()
    {
        // Invoke, used to delay the scene load, runs on scaled time, so a time scale of 0 here
        // would stop Loadoff from ever firing.
        Time.timeScale = 1f;
        IAPPanel.SetActive(false);
        print(SceneManager.GetActiveScene().name);
        MenuObject.SetActive(true);
        StoreObject.SetActive(false);
        ExitObject.SetActive(false);
        Levelselection.SetActive(false);
        Modeselection.SetActive(false);
       
        // Element 0 is the top bar shown with the main menu and element 1 the one shown over the
        // store and settings panels.
        MenuTopStore[0].SetActive(true);
        MenuTopStore[1].SetActive(false);
        Loading.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < LevelUnlock.Count; i++)
        {


            // The first level of any block needs no unlock flag, so lock icons are hidden and next
            // buttons shown.
            if (LevelSelection.counter.Equals(0))
            {
                foreach (GameObject o in LockObject)
                {
                    o.SetActive(false);
                }
                foreach (GameObject o in NextButton)
                {
                    o.SetActive(true);
                }
            }
            else if (i.Equals(LevelSelection.leveltoload - 2))
            {
                if (PlayerPrefs.GetInt(LevelUnlock[i - 1]).Equals(1))
                {

                    foreach (GameObject o in LockObject)
                    {
                        o.SetActive(false);
                    }
                    foreach (GameObject o in NextButton)
                    {
                        o.SetActive(true);
                    }
                }
                else
                {
                    foreach (GameObject o in NextButton)
                    {
                        o.SetActive(false);
                    }
                    foreach (GameObject o in LockObject)
                    {
                        o.SetActive(true);
                    }
                }
            }
        }
    }
   public void Storebutton() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        MenuObject.SetActive(false);
        StoreObject.SetActive(true);
        MenuTopStore[0].SetActive(false);
        MenuTopStore[1].SetActive(true);

    }

    public void ExitButton()
    {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        ExitObject.SetActive(true);
      ads = true;

        // ads is set just above, so this branch runs on every press of the exit button.
        if (ads)
        {
            AdCallerScriptCombo.Instance.LevelCompleteAdCall();
            ads = false;
        }


    }

    public void ExitNoButton()
    {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        ExitObject.SetActive(false);
    }

    public void ExitYesButton()
    {
        
        Application.Quit();
    }
    public void SettingButton() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        SettingObject.SetActive(true);
        MenuObject.SetActive(false);
        MenuTopStore[0].SetActive(false);
        MenuTopStore[1].SetActive(true);

    }
    public void backSettingButton() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        SettingObject.SetActive(false);
        MenuObject.SetActive(true);
        MenuTopStore[0].SetActive(true);
        MenuTopStore[1].SetActive(false);
      


    }
    public void Playbutton() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        if (PlayerPrefs.GetFloat("Energy")>0)
        {
            Modeselection.SetActive(true);
            MenuObject.SetActive(false);
        }
        else {
            // Out of energy: the Store component handles the message and the device vibrates; no
            // panel changes.
            FindObjectOfType<Store>().NotEnoughEnergyFun();
            Handheld.Vibrate();

        }



    }
    
    public void MoreButton() 
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
    }

    public void BackLevelSelection() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        Levelselection.SetActive(false);
        for (int i = 0; i < Modes.Length; i++)
        {
            Modes[i].SetActive(false);
        }
        Modeselection.SetActive(true);
    }
    public void BackModeSelection() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        MenuObject.SetActive(true);
        Modeselection.SetActive(false);
    }
    public void NextLevelLoad()
    {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        if (PlayerPrefs.GetFloat("Energy") > 0)
        {
            // Energy drops by 0.1 per level start, so a stored 0.05 still passes the check above
            // and ends at -0.05.
            PlayerPrefs.SetFloat("Energy", PlayerPrefs.GetFloat("Energy") - 0.1f);
           
            
                Loading.SetActive(true);
                // The scene loads after a five-second delay while the loading panel is shown.
                Invoke("Loadoff", 5);

            ads = true;

            if (ads)
            {
                
                AdCallerScriptCombo.Instance.LoadAdCall();
                ads = false;
            }

        }
        else
        {
            FindObjectOfType<Store>().NotEnoughEnergyFun();
            Handheld.Vibrate();
        }
    }
    void Loadoff()
    {
        // Uses the build index last set by LevelSelection or ModeSelection.
        UnityEngine.SceneManagement.SceneManager.LoadScene(LevelSelection.leveltoload);
    }
    public void nextButton()
    {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        Modeselection.SetActive(false);
        for (int i = 0; i < Modes.Length; i++)
        {
            // Only the mode panel whose index equals ModeSelection.counter is shown;
            // BackLevelSelection hides them all again.
            if (ModeSelection.counter.Equals(i))
            {
                Modes[i].SetActive(true);
            }
            else
            {
                Modes[i].SetActive(false);
            }
        }
    }
    public void facebook() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        Application.OpenURL("https://m.facebook.com/examplestudio/?fref=ts");
    }
    public void twitter() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        Application.OpenURL("https://mobile.twitter.com/examplestudio");
    }
    public void insatgrm() {
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
        Application.OpenURL("https://www.instagram.com/examplestudio/?hl=en");
    }
    public void IAP() {
        IAPPanel.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(PressedSound);
    }
    public void CloseIAP() {
        IAPPanel.SetActive(false);
        GetComponent<AudioSource>().PlayOneShot(PressedSound);

    }

}
