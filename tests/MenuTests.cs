/*
 * Drives the splash and menu scenes through simulated time and button calls, then checks which
 * panels are active, which scene is loaded, saved prefs and console output. Each class opens its
 * scene through the SceneTest constructor, which clears PlayerPrefs first, so every test starts
 * with no energy saved and nothing unlocked. After a click, a Frame run is needed whenever the
 * checked effect happens in per-frame code rather than in the click itself. The static fields
 * ModeSelection.counter and LevelSelection.leveltoload hold the current selection, and the tests
 * read them directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests : SceneTest
{
    public SplashTests() : base(0) { }

    [Fact]
    public void Splash_loads_the_menu_after_10_seconds_and_ends_its_pending_loads()
    {
        // 9.9 seconds and then 0.1 more bracket the 10-second switch from build index 0 to 1.
        Scenes.Run(9.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Scenes.Run(0.1f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        var menu = Find<Menu>();
        // Ten more seconds show that the splash reloads nothing once the menu is up; the cast to
        // bool is Unity's test that the Menu object has not been destroyed.
        Scenes.Run(10);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True((bool)menu);
    }
}

public class MenuTests : SceneTest
{
    readonly Menu menu;

    public MenuTests() : base(1)
    {
        // One frame runs before the Menu is looked up, so its per-frame setup has happened before
        // any test touches it.
        Scenes.Run(Frame);
        menu = Find<Menu>();
    }

    /// <summary>
    /// Play only opens mode selection when enough energy is saved, and 0.5 is enough, as the Play
    /// test shows.
    /// </summary>
    ModeSelection OpenModes()
    {
        PlayerPrefs.SetFloat("Energy", 0.5f);
        menu.Playbutton();
        Scenes.Run(Frame);
        return menu.Modeselection.GetComponent<ModeSelection>();
    }

    [Fact]
    public void Navigation_opens_and_closes_the_panels()
    {
        Assert.True(menu.MenuObject.activeSelf && menu.MenuTopStore[0].activeSelf);
        Assert.All(new[] { menu.StoreObject, menu.ExitObject, menu.Levelselection, menu.Modeselection, menu.Loading, menu.IAPPanel },
            o => Assert.False(o.activeSelf));
        menu.Storebutton();
        Assert.True(menu.StoreObject.activeSelf && menu.MenuTopStore[1].activeSelf);
        Assert.False(menu.MenuObject.activeSelf || menu.MenuTopStore[0].activeSelf);
        menu.SettingButton();
        Assert.True(menu.SettingObject.activeSelf);
        menu.backSettingButton();
        Assert.False(menu.SettingObject.activeSelf || menu.MenuTopStore[1].activeSelf);
        Assert.True(menu.MenuObject.activeSelf && menu.MenuTopStore[0].activeSelf);
        menu.IAP();
        Assert.True(menu.IAPPanel.activeSelf);
        menu.CloseIAP();
        Assert.False(menu.IAPPanel.activeSelf);
    }

    [Fact]
    public void Exit_asks_for_an_ad_and_No_closes_while_Yes_quits()
    {
        // Printed captures console writes, which is where these tests see platform calls such as
        // the ad request and the quit.
        Assert.Contains("Advertisement.Show", Printed(menu.ExitButton));
        Assert.True(menu.ExitObject.activeSelf);
        menu.ExitNoButton();
        Assert.False(menu.ExitObject.activeSelf);
        Assert.Contains("Application.Quit", Printed(menu.ExitYesButton));
    }

    [Fact]
    public void Links_open_their_addresses()
    {
        var printed = Printed(() => { menu.MoreButton(); menu.facebook(); menu.twitter(); menu.insatgrm(); });
        // Four OpenURL lines split the text into five pieces, hence the minus one.
        Assert.Equal(4, printed.Split("OpenURL: https://").Length - 1);
        Assert.All(new[] { "play.google.com", "facebook.com", "twitter.com", "instagram.com" }, site => Assert.Contains(site, printed));
    }

    [Fact]
    public void Play_needs_energy_else_the_store_says_so_and_the_phone_vibrates()
    {
        // With no Energy saved, Play vibrates and shows the store's not-enough-energy panel
        // instead of opening modes.
        Assert.Contains("Handheld.Vibrate", Printed(menu.Playbutton));
        Assert.True(Find<Store>().NotEnoughEnergyPanel.activeSelf);
        Assert.False(menu.Modeselection.activeSelf);
        OpenModes();
        Assert.True(menu.Modeselection.activeSelf);
        Assert.False(menu.MenuObject.activeSelf);
    }

    [Fact]
    public void Mode_selection_picks_a_mode_and_locks_it_until_its_level_is_done()
    {
        var modes = OpenModes();
        modes.Level1();
        // Level1 gives mode 0 with level 2 as its level to load.
        Assert.Equal((0, 2), (ModeSelection.counter, LevelSelection.leveltoload));
        // Each row holds the pick button, its mode index, the mode's first level and the pref key
        // that unlocks it; that mode's lock sits at index mode - 1.
        foreach (var (pick, mode, first, key) in new (System.Action, int, int, string)[] { (modes.Level2, 1, 12, "Level5"), (modes.Level3, 2, 22, "Level18") })
        {
            pick();
            Scenes.Run(Frame);
            Assert.Equal((mode, first), (ModeSelection.counter, LevelSelection.leveltoload));
            Assert.Equal(new[] { mode - 1 }, Shown(modes.LockModes));
            Assert.False(modes.NextButton.activeSelf);
            PlayerPrefs.SetInt(key, 1);
            // The lock only clears a frame after the key is set, so lock state is re-read in
            // per-frame code.
            Scenes.Run(Frame);
            Assert.Empty(Shown(modes.LockModes));
            Assert.True(modes.NextButton.activeSelf);
        }
        // The last pick in the loop was Level3, mode 2, so only Modes[2] opens.
        menu.nextButton();
        Assert.Equal(new[] { 2 }, Shown(menu.Modes));
        Assert.False(menu.Modeselection.activeSelf);
        menu.BackModeSelection();
        Assert.True(menu.MenuObject.activeSelf);
    }

    [Fact]
    public void Level_selection_moves_to_the_chosen_level_and_locks_it_until_the_one_before_is_done()
    {
        OpenModes().Level2();
        menu.nextButton();
        Scenes.Run(Frame);
        // Level2 is mode 1, so its level panel is Modes[1].
        var levels = menu.Modes[1].GetComponent<LevelSelection>();
        Assert.Equal((0, 12), (LevelSelection.counter, LevelSelection.leveltoload));
        Assert.Empty(Shown(menu.LockObject));
        // Level 14 in a mode whose first level is 12 gives counter 2: the counter is the offset
        // from the mode's first level. The extra second lets the arrow glide to point 2.
        levels.LevelLoad(14);
        Scenes.Run(1);
        Assert.Equal((2, 14), (LevelSelection.counter, LevelSelection.leveltoload));
        Assert.Equal(new[] { 2 }, Shown(levels.LevelsDescriptions));
        Assert.True(Vector3.Distance(levels.ArrowIndicator.position, levels.LevelsPoints[2].position) < 1);
        Assert.True(menu.LockObject[0].activeSelf && !menu.NextButton[0].activeSelf);
        PlayerPrefs.SetInt(menu.LevelUnlock[11], 1);
        Scenes.Run(Frame);
        Assert.True(!menu.LockObject[0].activeSelf && menu.NextButton[0].activeSelf);
        menu.BackLevelSelection();
        Assert.Empty(Shown(menu.Modes));
        Assert.True(menu.Modeselection.activeSelf);
        // Picking the mode again resets the counter to 0 and the shown description to the first
        // one.
        menu.Modeselection.GetComponent<ModeSelection>().Level2();
        menu.nextButton();
        Scenes.Run(Frame);
        Assert.Equal((0, 12), (LevelSelection.counter, LevelSelection.leveltoload));
        Assert.Equal(new[] { 0 }, Shown(levels.LevelsDescriptions));
    }

    [Fact]
    public void Level_start_spends_energy_and_loads_the_level_5_seconds_later()
    {
        // The level is set directly, without going through the menus, and build index 3 is the
        // scene that holds a SoliderAI.
        LevelSelection.leveltoload = 3;
        Assert.Contains("Handheld.Vibrate", Printed(menu.NextLevelLoad));
        Assert.True(Find<Store>().NotEnoughEnergyPanel.activeSelf);
        // Six seconds is past the 5-second delay, so a start refused for lack of energy schedules
        // no load.
        Scenes.Run(6);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        PlayerPrefs.SetFloat("Energy", 0.5f);
        Assert.Contains("Advertisement.Show", Printed(menu.NextLevelLoad));
        // 0.5 drops to 0.4, a cost of 0.1, compared to 4 decimal places because of float rounding.
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Energy"), 4);
        Assert.True(menu.Loading.activeSelf);
        Scenes.Run(4.9f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Scenes.Run(0.1f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Find<SoliderAI>());
    }

    [Fact]
    public void Volume_cycles_mute_half_and_full()
    {
        menu.SettingButton();
        Scenes.Run(Frame);
        var setting = menu.SettingObject.GetComponent<Setting>();
        Assert.Equal(1f, AudioListener.volume);
        // Starting from full volume 1, three presses go 0, 0.5, 1, each with a matching
        // ColorBuffer index. The second of run time lets the knob reach its position.
        foreach (var (volume, index) in new[] { (0f, 0), (0.5f, 1), (1f, 2) })
        {
            setting.SoundChange();
            Scenes.Run(1);
            Assert.Equal(volume, AudioListener.volume);
            Assert.Equal(new[] { index }, Shown(setting.ColorBuffer));
            Assert.True(Vector3.Distance(setting.Knob.position, setting.Position[index].position) < 1);
        }
    }

    [Fact]
    public void Rotating_menu_glides_to_each_arrangement_in_turn()
    {
        var rotating = menu.MenuObject.GetComponent<RotatingMenu>();
        // Row a gives, for object i, the point it takes in arrangement a; for example, arrangement
        // 2 puts objects 0, 1 and 2 on points 0, 2 and 1. Clicks step through arrangements 2, 0
        // and 1.
        int[][] pointOf = { new[] { 2, 1, 0 }, new[] { 1, 0, 2 }, new[] { 0, 2, 1 } };
        foreach (var arrangement in new[] { 2, 0, 1 })
        {
            rotating.Click();
            var target = rotating.RotatingPoints[pointOf[arrangement][0]].position;
            float before = Vector3.Distance(rotating.ObjectsToRotate[0].position, target);
            Scenes.Run(Frame);
            // One frame closes 10% of the remaining distance, so 10 units before becomes 9 after,
            // checked to 2 decimals.
            Assert.Equal(before * 0.9f, Vector3.Distance(rotating.ObjectsToRotate[0].position, target), 2);
            Scenes.Run(1);
            for (int i = 0; i < 3; i++)
                Assert.True(Vector3.Distance(rotating.ObjectsToRotate[i].position, rotating.RotatingPoints[pointOf[arrangement][i]].position) < 1);
        }
    }

    [Fact]
    public void Items_show_one_at_a_time_within_the_list()
    {
        menu.Storebutton();
        var items = menu.StoreObject.GetComponent<ItemsSeletion>();
        // Left at the first item stays at 0, and pressing right more times than there are items
        // stops at the last one.
        items.left();
        Scenes.Run(Frame);
        Assert.Equal(new[] { 0 }, Shown(items.items));
        items.right();
        Scenes.Run(Frame);
        Assert.Equal(new[] { 1 }, Shown(items.items));
        for (int i = 0; i < items.items.Length; i++) items.right();
        Scenes.Run(Frame);
        Assert.Equal(new[] { items.items.Length - 1 }, Shown(items.items));
    }

    [Fact]
    public void Sounds_off_mutes_each_listed_sound_at_start()
    {
        var sounds = Find<SoundsOFfOn>().AudioSounds;
        // NotEmpty keeps the All check from passing with no sounds listed.
        Assert.NotEmpty(sounds);
        Assert.All(sounds, s => Assert.Equal(0f, s.GetComponent<AudioSource>().volume));
    }
}
