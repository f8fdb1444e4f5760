// The engine's part: builds each scene's objects in code, wired as the game's scenes wire them
// (engine scenes are not written), and runs frames. Build index 0 is the splash, 1 the menu, and 2 on
// the levels: ten a mode, from 2, 12 and 22.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// 1/64 is exact in binary floating point, so 64 frames add up to exactly one second of
    /// deltaTime with no drift.
    /// </summary>
    public const float FrameSeconds = 1f / 64f;

    /// <summary>Starts the game at the scene of the given build index.</summary>
    public static void Open(int index)
    {
        // The builder must be set before Load calls it; every later scene change the game asks for
        // goes through the same builder.
        Engine.SceneBuilder = Build;
        Engine.Load(index);
    }

    /// <summary>Runs frames for the given seconds of game time.</summary>
    public static void Run(float seconds)
    {
        // Seconds round to whole frames: 0.1 s is 6.4 and gives 6 frames (0.09375 s), 1.9 s gives
        // 122 and 0.75 s gives 48, while 0 s runs no frame at all.
        for (int i = 0, frames = (int)System.MathF.Round(seconds / FrameSeconds); i < frames; i++) Engine.Run(FrameSeconds);
    }

    /// <summary>
    /// Any index other than 0 and 1 builds the same level objects, and the returned name becomes
    /// the active scene's name.
    /// </summary>
    static string Build(int index) => index == 0 ? Splash() : index == 1 ? Menu() : Level(index);

    static string Splash()
    {
        Make("Splash").AddComponent<Splesh>();
        return "Splash";
    }

    static string Menu()
    {
        var menu = Make("Menu").AddComponent<Menu>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.PressedSound = new AudioClip { name = "Pressed" };
        menu.MenuObject = Make("MenuObject");
        menu.StoreObject = Make("StoreObject");
        menu.ExitObject = Make("ExitObject");
        // Starting inactive, the settings object gets no Start or Update and is skipped by
        // FindObjectOfType until something activates it.
        menu.SettingObject = Make("SettingObject", false);
        menu.MenuTopStore = new[] { Make("MenuTop"), Make("StoreTop") };
        menu.Levelselection = Make("Levelselection");
        menu.Modeselection = Make("Modeselection");
        menu.Loading = Make("Loading");
        menu.IAPPanel = Make("IAPPanel");
        // Thirty keys, Level1 to Level30, three modes of ten; the example saves Level1.
        menu.LevelUnlock = Enumerable.Range(1, 30).Select(i => "Level" + i).ToList();
        menu.LockObject = new[] { Make("LevelLock") };
        menu.NextButton = new[] { Make("LevelNext") };
        // The store lives on its own object, and its panel starts hidden.
        Make("Store").AddComponent<Store>().NotEnoughEnergyPanel = Make("NotEnoughEnergy", false);

        var modes = menu.Modeselection.AddComponent<ModeSelection>();
        modes.LevelsPoints = Points("ModePoint", 3);
        modes.LevelsDescriptions = Objects("ModeDescription", 3);
        modes.ArrowIndicator = Make("ModeArrow").transform;
        modes.LockModes = new[] { Make("Mode1Lock"), Make("Mode2Lock") };
        modes.NextButton = Make("ModeNext");
        // Three inactive panels, ModeLevels0 to ModeLevels2; each gets its own ten points and
        // descriptions named after it, such as ModeLevels0Point3.
        menu.Modes = Objects("ModeLevels", 3, false);
        foreach (var panel in menu.Modes)
        {
            var levels = panel.AddComponent<LevelSelection>();
            levels.LevelsPoints = Points(panel.name + "Point", 10);
            levels.LevelsDescriptions = Objects(panel.name + "Description", 10);
            levels.ArrowIndicator = Make(panel.name + "Arrow").transform;
        }

        var setting = menu.SettingObject.AddComponent<Setting>();
        setting.Position = Points("VolumePoint", 3);
        setting.Knob = Make("VolumeKnob").transform;
        setting.ColorBuffer = Objects("VolumeColor", 3);
        var rotating = menu.MenuObject.AddComponent<RotatingMenu>();
        rotating.RotatingPoints = Points("RotatingPoint", 3);
        // The buttons are also built by Points, so they start exactly on the rotating points at x
        // = 0, 100 and 200.
        rotating.ObjectsToRotate = Points("RotatingButton", 3);
        menu.StoreObject.AddComponent<ItemsSeletion>().items = Objects("StoreItem", 4);
        var music = Make("Music");
        music.AddComponent<AudioSource>();
        // The switch holds both objects that carry an AudioSource: the music and the menu.
        Make("SoundsOff").AddComponent<SoundsOFfOn>().AudioSounds = new[] { music, menu.gameObject };
        return "Menu";
    }

    static string Level(int index)
    {
        // Level objects are the same for every index; the player stays at the origin and is found
        // by its tag.
        Make("Player", tag: "Player");
        Make("Point", tag: "Point").transform.position = new Vector3(4, 0, 6);
        Make("Point", tag: "Point").transform.position = new Vector3(-4, 0, 6);
        Make("Destination", tag: "Destination").transform.position = new Vector3(30, 0, 40);

        var soldier = Make("Soldier");
        // 20 units from the player (12, 16 is a 3-4-5 triangle scaled by 4), twice attackDist.
        soldier.transform.position = new Vector3(12, 0, 16);
        var animation = soldier.AddComponent<Animation>();
        var ai = soldier.AddComponent<SoliderAI>();
        ai.attackDist = 10;
        // Each clip is registered under its own name, so Play with that name succeeds; the
        // Animation here returns false for a name that was never added.
        ai.moveAnim = Clip(animation, "Walk");
        ai.attackAnim = Clip(animation, "Attack");
        ai.idleAnim = Clip(animation, "Idle");
        ai.AttackDelay = Clip(animation, "AttackDelay");
        ai.Run = Clip(animation, "Run");
        ai.hit = Clip(animation, "Hit");
        soldier.AddComponent<Rigidbody>();
        soldier.AddComponent<DamageManager>();
        soldier.AddComponent<NavMeshAgent>();
        soldier.AddComponent<WeaponLauncher>();
        var bar = soldier.AddComponent<HealthsBar>();
        bar.Canvas = Make("HealthCanvas");
        // The canvas is a separate object two units above the soldier; with no hierarchy it does
        // not follow the soldier when the soldier moves.
        bar.Canvas.transform.position = new Vector3(12, 2, 16);
        bar.healthBar = bar.Canvas.AddComponent<Image>();

        var ship = Make("Ship").AddComponent<ShipAI>();
        // 70 units from the player and 20 from the destination at (30,0,40), again a 3-4-5
        // triangle.
        ship.transform.position = new Vector3(42, 0, 56);
        ship.TankWeapon = ship.gameObject.AddComponent<WeaponLauncher>();
        ship.TankWeaponcontroller = ship.gameObject.AddComponent<WeaponController>();

        var score = Make("Score").AddComponent<ScoreCounting>();
        score.speed = 2;
        score.TextScore = Make("ScoreText").AddComponent<Text>();
        score.ScoreImage = Make("ScoreImage");
        var scoreAnimation = score.ScoreImage.AddComponent<Animation>();
        // The chained assignment makes the registered clip both the Animation's default, for a
        // Play with no name, and ScoreAnim.
        scoreAnimation.clip = score.ScoreAnim = Clip(scoreAnimation, "ScoreIn");
        score.KillSkull = Make("KillSkull");
        score.skull = Clip(score.KillSkull.AddComponent<Animation>(), "Skull");
        return "Level" + index;
    }

    /// <summary>
    /// The GameObject constructor registers the object with the engine, so everything made here
    /// belongs to the current scene and is destroyed on the next load.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.SetActive(active);
        return made;
    }

    static GameObject[] Objects(string name, int count, bool active = true) =>
        Enumerable.Range(0, count).Select(i => Make(name + i, active)).ToArray();

    /// <summary>
    /// Point i lies at x = i * 100, giving 0, 100 and 200 for three.
    /// </summary>
    static Transform[] Points(string name, int count) =>
        Objects(name, count).Select((o, i) => { o.transform.position = new Vector3(i * 100, 0, 0); return o.transform; }).ToArray();

    static AnimationClip Clip(Animation animation, string name)
    {
        var clip = new AnimationClip { name = name };
        animation.AddClip(clip, name);
        return clip;
    }
}
