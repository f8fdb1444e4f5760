// Stand-in for the ad caller script; not the ad service. Each call hands on to the Advertisement
// stand-in, which prints what was asked.
using UnityEngine.Advertisements;

public class AdCallerScriptCombo
{
    public static readonly AdCallerScriptCombo Instance = new AdCallerScriptCombo();

    public void LoadAdCall()
    {
        Advertisement.Show();
    }

    public void LevelCompleteAdCall()
    {
        Advertisement.Show();
    }
}
