// The start: a fixed session that plays the game from the splash through the menu into a level,
// pressing the buttons as a player would and printing what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Scenes.Open(0);
        Say("the splash shows; 10 s pass");
        // Ten seconds at 1/64 s a frame are 640 frames.
        Scenes.Run(10);
        // Six more frames, so a scene load asked for in the last of those frames is built and its
        // behaviours get a frame to start before the menu is looked up.
        Scenes.Run(0.1f);
        // Only active objects are searched, so this gives null if no active object carries a Menu.
        var menu = UnityEngine.Object.FindObjectOfType<Menu>();
        Say("shown: " + Shown(menu.MenuObject, menu.StoreObject, menu.Modeselection, menu.MenuTopStore[0]));

        Press("Store", menu.Storebutton);
        var items = menu.StoreObject.GetComponent<ItemsSeletion>();
        Press("item right", items.right);
        Say("item shown: " + Shown(items.items));
        Press("Settings", menu.SettingButton);
        var setting = menu.SettingObject.GetComponent<Setting>();
        // Three presses, one for each of the three volume points and colour objects Scenes gives
        // the settings.
        for (int i = 0; i < 3; i++)
        {
            Press("volume", setting.SoundChange);
            Say($"volume {AudioListener.volume}, colour shown: {Shown(setting.ColorBuffer)}");
        }
        Press("back", menu.backSettingButton);
        var rotating = menu.MenuObject.GetComponent<RotatingMenu>();
        Press("rotate", rotating.Click);
        Say("buttons at " + string.Join(" ", rotating.ObjectsToRotate.Select(t => t.position)));
        Press("Exit", menu.ExitButton);
        Press("Exit: No", menu.ExitNoButton);
        Press("facebook", menu.facebook);

        // Saved prefs start empty, so Energy reads as 0 on this first press.
        Press("Play, with no energy", menu.Playbutton);
        Say("shown: " + Shown(UnityEngine.Object.FindObjectOfType<Store>().NotEnoughEnergyPanel, menu.Modeselection));
        PlayerPrefs.SetFloat("Energy", 0.5f);
        Press("Play, with 0.5 energy saved", menu.Playbutton);
        var modes = menu.Modeselection.GetComponent<ModeSelection>();
        Press("mode 2", modes.Level2);
        Say("shown: " + Shown(modes.LockModes.Append(modes.NextButton).ToArray()));
        Press("mode 1", modes.Level1);
        Press("next", menu.nextButton);
        // The mode panels start inactive, but GetComponent still finds the behaviour on an
        // inactive object.
        var levels = menu.Modes[0].GetComponent<LevelSelection>();
        Press("level at scene 3", () => levels.LevelLoad(3));
        Say("shown: " + Shown(menu.LockObject.Concat(menu.NextButton).ToArray()));
        PlayerPrefs.SetInt("Level1", 1);
        // Six frames, so any Update that reads the new Level1 value runs before the lock and next
        // objects are listed again.
        Scenes.Run(0.1f);
        Say("with Level1 saved as done, shown: " + Shown(menu.LockObject.Concat(menu.NextButton).ToArray()));
        Press("start the level", menu.NextLevelLoad);
        Say($"energy {PlayerPrefs.GetFloat("Energy"):0.0}, shown: {Shown(menu.Loading)}; 5 s pass");
        Scenes.Run(5);

        var soldier = UnityEngine.Object.FindObjectOfType<SoliderAI>();
        var ship = UnityEngine.Object.FindObjectOfType<ShipAI>();
        for (int second = 1; second <= 5; second++)
        {
            Scenes.Run(1);
            Say($"{second} s: soldier at {soldier.transform.position}, shots {soldier.WeaponSystem.ShotsFired}; " +
                $"ship at {ship.transform.position}, weapon on: {ship.TankWeaponcontroller.enabled}");
        }
        // No weapon deals damage in this session, so the values the damage side would set are
        // written by hand and the bar's Hit is called directly.
        soldier.GetComponent<DamageManager>().HP = 40;
        soldier.GetComponent<HealthsBar>().Hit(40);
        soldier.GetComponent<DamageManager>().hit = true;
        Scenes.Run(0.1f);
        Say($"soldier hit: bar {soldier.GetComponent<HealthsBar>().healthBar.fillAmount}, " +
            $"hit clip playing: {soldier.GetComponent<Animation>().IsPlaying("Hit")}");
        var score = UnityEngine.Object.FindObjectOfType<ScoreCounting>();
        Press("count the score to 100", () => score.CounteButton(100));
        for (int second = 0; second <= 5; second++)
        {
            // Zero seconds runs no frame, so the first line shows the state straight after the
            // press, and each later line follows one more second.
            Scenes.Run(second == 0 ? 0 : 1);
            Say($"score {score.TextScore.text}, shown: {Shown(score.KillSkull, score.ScoreImage, soldier.GetComponent<HealthsBar>().Canvas)}");
        }
    }

    /// <summary>
    /// After the press, 0.1 s rounds to six frames; a scene load the press asks for happens at the
    /// end of the first of them.
    /// </summary>
    static void Press(string button, Action press)
    {
        Console.WriteLine("> " + button);
        press();
        Scenes.Run(0.1f);
    }

    /// <summary>
    /// The prefix is the name the scene builder returned for the active scene, such as Menu.
    /// </summary>
    static void Say(string what) => Console.WriteLine($"[{SceneManager.GetActiveScene().name}] {what}");

    /// <summary>
    /// Only activeSelf is checked; the result is the comma-joined names, or none when no object
    /// given is active.
    /// </summary>
    static string Shown(params GameObject[] objects) =>
        string.Join(", ", objects.Where(o => o.activeSelf).Select(o => o.name).DefaultIfEmpty("none"));
}
