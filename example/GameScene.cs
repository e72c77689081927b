// The host's part: builds on the stand-in engine the scene that Unity would load, with the game's
// prefabs. Sounds and pictures are blank placeholders.
using System;
using System.IO;
using UnityEngine;

public static class GameScene
{
    /// <summary>Seconds of each of the four enemy periods.</summary>
    public static int PeriodTime = 8;

    /// <summary>
    /// Hold the prefabs made by the latest Build: Boss is also the fifth wave enemy, and Menu is
    /// what the last line copies into the scene.
    /// </summary>
    public static GameObject Menu, GameWorld, Boss;

    /// <summary>
    /// Adds a collider only when width is above 0, always 2 deep: Prefab("GroundLine", "Untagged",
    /// 80, 1) gets 80 x 1 x 2. Only the objects handed to Engine.Load below join the scene; the
    /// rest are held as prefabs by the components that point to them.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged", float width = 0, float height = 0, Transform parent = null)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent) g.transform.parent = parent;
        if (width > 0) g.AddComponent<Collider>().size = new Vector3(width, height, 2);
        return g;
    }

    /// <summary>
    /// The clip is a blank of that many seconds, named after the object.
    /// </summary>
    static void Sound(GameObject g, float length) =>
        g.AddComponent<AudioSource>().clip = new AudioClip { name = g.name, length = length };

    /// <summary>
    /// One effect prefab is shared by every enemy that points to it: half a second of sound and an
    /// ExplosionAction, never loaded itself.
    /// </summary>
    static GameObject Effect(string name)
    {
        var g = Prefab(name);
        Sound(g, 0.5f);
        g.AddComponent<ExplosionAction>();
        return g;
    }

    /// <summary>
    /// A missing file makes File.ReadAllText throw, which ends Build at that point.
    /// </summary>
    static TextAsset Text(string file) =>
        new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "text", file))) { name = file };

    static Texture Picture(string name) => new Texture { name = name };

    static GUIStyle Style(string name) => new GUIStyle { name = name };

    /// <summary>Clears the engine and loads the scene: a new start of the program.</summary>
    public static void Build()
    {
        // Reset comes first: it marks every object of an earlier Build as destroyed and puts time,
        // input, screen and prefs back, so a second Build starts from frame 0.
        Engine.Reset();
        GameObject explosion = Effect("Explosion"), echo = Effect("Echo"), bom = Effect("Bom"), crash = Effect("Crash");

        var backdrop = Prefab("BackdropPlane");
        backdrop.AddComponent<Renderer>();
        // Load puts the prefab itself into the scene and calls Awake and OnEnable now; Start waits
        // for the first Engine.Frame.
        Engine.Load(backdrop);
        var meteors = Prefab("MeteorGenerator");
        meteors.AddComponent<ParticleEmitter>().emit = true;
        meteors.AddComponent<MeteorController>();
        Engine.Load(meteors);
        var screens = Prefab("ScreenManager");
        screens.AddComponent<ScreenManager>();
        Engine.Load(screens);
        // RecordManager.Start looks up BackdropPlane by name and reads its renderer's colour, so
        // that object must stay loaded with its Renderer; Start runs only inside a frame, so the
        // load order here does not matter.
        var records = Prefab("RecordManager", "RecordManager");
        records.AddComponent<RecordManager>().itsRecordStyle = new GUIStyle();
        Engine.Load(records);

        // The Player tag is what the star motors find their target by.
        var cannon = Prefab("CannonBody", "Player", 2, 1);
        // A trigger, so an overlap with any collider raises OnTriggerEnter on both objects.
        cannon.GetComponent<Collider>().isTrigger = true;
        cannon.AddComponent<ParticleEmitter>().worldVelocity = new Vector3(0, 40, 0);
        Sound(cannon, 1);
        var control = cannon.AddComponent<CannonEmitterControl>();
        control.itsMaximumPower = 150;
        control.itsEmission = 600;
        (control.itsInfoStyle, control.itsInfoMdStyle, control.itsInfoLoStyle) = (Style("normal"), Style("middle"), Style("low"));
        var aim = cannon.AddComponent<CannonBodyMotor>();
        // With the Horizontal axis at 1 this moves 8/60, about 0.13, a frame, so from the middle
        // the clamp at 20 is reached after 150 frames.
        aim.itsSpeed = 8;
        aim.itsLimit = 20;
        Engine.Load(cannon);
        var ground = Prefab("GroundLine", "Untagged", 80, 1);
        ground.GetComponent<Collider>().isTrigger = true;
        ground.transform.position = new Vector3(0, -2.5f, 0);
        Engine.Load(ground);

        // Regular enemies, the boss with its trunk, tentacles and stars.
        var enemies = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Enemy1 to Enemy4 get level i + 1 and life 10, 20, 30 and 40; only EnemyMotherAction
            // holds them, as the wave prefabs.
            var e = enemies[i] = Prefab("Enemy" + (i + 1), "Enemies", 1.5f, 1.5f);
            // The array is indexed by i, so Enemy3 gets Enemy3Motor, and so on.
            e.AddComponent(new[] { typeof(Enemy1Motor), typeof(Enemy2Motor), typeof(Enemy3Motor), typeof(Enemy4Motor) }[i]);
            var life = e.AddComponent<EnemyLifeControl>();
            life.itsLevel = i + 1;
            life.itsLife = 10 * (i + 1);
            (life.itsExplosion, life.itsBom, life.itsCrash) = (explosion, bom, crash);
            Sound(e, 0.2f);
        }
        var tentacles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var t = tentacles[i] = Prefab("EnemyTentacle" + (i + 1), "Enemies", 0.3f, 0.6f);
            t.AddComponent<Enemy0mMotor>();
            // The swing amplitude grows with the index: 0.1, 0.2 and about 0.3.
            t.AddComponent<EnemyTentacleSwing>().itsAmp = 0.1f * (i + 1);
            var life = t.AddComponent<EnemyTentacleControl>();
            life.itsLevel = 3;
            life.itsLife = 6;
            (life.itsExplosion, life.itsBom, life.itsCrash) = (explosion, bom, crash);
        }
        // The trunk holds the three tentacles and the boss holds the trunk, so the boss is the
        // root of this chain.
        var trunk = Prefab("EnemyTrunk", "Enemies", 2, 0.4f);
        var trunkLife = trunk.AddComponent<EnemyTrunkControl>();
        trunkLife.itsLevel = 4;
        trunkLife.itsLife = 30;
        (trunkLife.itsExplosion, trunkLife.itsBom, trunkLife.itsCrash) = (explosion, bom, crash);
        (trunkLife.itsTentacle1, trunkLife.itsTentacle2, trunkLife.itsTentacle3) = (tentacles[0], tentacles[1], tentacles[2]);
        // A parent for the five stars, with a zero-length sound and an ExplosionAction but no
        // collider.
        var stars = Prefab("EnemyStars");
        Sound(stars, 0);
        stars.AddComponent<ExplosionAction>();
        var starMotors = new[] { typeof(Enemy5bMotor), typeof(Enemy5cMotor), typeof(Enemy5dMotor), typeof(Enemy5eMotor), typeof(Enemy5xMotor) };
        for (int i = 0; i < 5; i++)
        {
            var s = Prefab("EnemyStar" + (i + 1), "Enemies", 0.6f, 0.6f, stars.transform);
            // Spaces the stars 0.5 apart around the parent: x is -1, -0.5, 0, 0.5 and 1.
            s.transform.localPosition = new Vector3(i * 0.5f - 1, 0, 0);
            s.AddComponent(starMotors[i]);
            var life = s.AddComponent<EnemyStarControl>();
            life.itsLevel = 2;
            life.itsLife = 5;
            life.itsEnergy = 4;
            (life.itsExplosion, life.itsBom) = (explosion, bom);
        }
        Boss = Prefab("EnemyBoss", "Enemies", 3, 0.4f);
        Boss.AddComponent<Enemy5aMotor>();
        var boss = Boss.AddComponent<EnemyBossControl>();
        boss.itsLevel = 5;
        boss.itsLife = 60;
        (boss.itsExplosion, boss.itsEcho, boss.itsBom, boss.itsCrash) = (explosion, echo, bom, crash);
        (boss.itsTrunk, boss.itsStar) = (trunk, stars);
        Sound(Boss, 0.2f);

        var mother = Prefab("EnemyMother");
        var waves = mother.AddComponent<EnemyMotherAction>();
        (waves.itsEnemy1, waves.itsEnemy2, waves.itsEnemy3, waves.itsEnemy4, waves.itsEnemy5) = (enemies[0], enemies[1], enemies[2], enemies[3], Boss);
        // The value is copied once here, so changing PeriodTime takes effect only at the next
        // Build.
        waves.itsPeriodTime = PeriodTime;

        // The screens and the menu.
        Menu = Prefab("GameMenuController");
        GameWorld = Prefab("GameWorldController", "GameWorld");
        var world = GameWorld.AddComponent<GameWorldControllerAction>();
        (world.itsMenuController, world.itsEnemyMother) = (Menu, mother);
        world.itsEndSoundClip = new AudioClip { name = "End", length = 0.6f };
        world.itsEndSoundVolune = 1;
        var score = GameWorld.AddComponent<GameScoreCounter>();
        score.itsClearSoundClip = new AudioClip { name = "Clear", length = 2 };
        score.itsClearSoundVolume = 1;
        (score.itsSaluteFire1, score.itsSaluteFire2) = (Effect("SaluteFire1"), Effect("SaluteFire2"));
        (score.itsInfoStyle, score.itsAlartStyle) = (Style("normal"), Style("alert"));
        // One GUIStyle object serves both fields, so a change through one shows in the other.
        score.itsResultStyle = score.itsStatusStyle = new GUIStyle();
        Sound(GameWorld, 0);

        var bye = Prefab("ByeScreen");
        bye.AddComponent<ByeScreenAction>();
        bye.AddComponent<Renderer>();

        var help = Prefab("HelpScreen");
        var pages = help.AddComponent<HelpScreenAction>();
        pages.itsHelpText = new[] { Text("help1.txt"), Text("help2.txt"), Text("help3.txt") };
        pages.itsMenuController = Menu;
        Sound(help, 0.1f);
        // A child of the help screen; the host's screen command prints its text while its renderer
        // is enabled.
        var helpText = Prefab("HelpText", "Untagged", 0, 0, help.transform);
        helpText.AddComponent<TextMesh>();
        helpText.AddComponent<Renderer>();
        var buttons = new[] { typeof(HelpCloseAction), typeof(HelpNextAction), typeof(HelpPrevAction), typeof(HelpLastAction), typeof(HelpTopAction) };
        foreach (var action in buttons)
        {
            // Strips "Help" and "Action" from the type name: HelpCloseAction has 15 letters and
            // Substring(4, 5) gives "Close", so the object is CloseButton. A type name shorter
            // than 10 letters would make Substring throw.
            var b = Prefab(action.Name.Substring(4, action.Name.Length - 10) + "Button", "Untagged", 1, 1, help.transform);
            b.AddComponent(action);
            b.AddComponent<HelpButtonMotor>();
        }

        var menu = Menu.AddComponent<GameMenuControllerAction>();
        Sound(Menu, 60);
        var spheres = new GameObject[3];
        string[] sphereNames = { "QuitSphere", "StartSphere", "HelpSphere" };
        for (int i = 0; i < 3; i++)
        {
            spheres[i] = Prefab(sphereNames[i], "Untagged", 2, 2);
            // The spheres sit at y 12 with x -10 for Quit, -4 for Start and 4 for Help, each 2 x
            // 2.
            spheres[i].transform.position = new Vector3(new[] { -10, -4, 4 }[i], 12, 0);
            spheres[i].AddComponent<MenuSphereAction>();
        }
        (menu.itsQuitSphere, menu.itsStartSphere, menu.itsHelpSphere) = (spheres[0], spheres[1], spheres[2]);
        (menu.itsByeScreen, menu.itsGameWorldController, menu.itsHelpScreen) = (bye, GameWorld, help);
        menu.itsSignBoardPicture = Picture("SignBoard");
        (menu.itsBackdropOffPicture, menu.itsBackdropOnPicture) = (Picture("BackdropOff"), Picture("BackdropOn"));
        (menu.itsVolumeOffPicture, menu.itsVolumeOnPicture) = (Picture("VolumeOff"), Picture("VolumeOn"));
        menu.itsVersionText = Text("version.txt");
        menu.itsVersionStyle = menu.itsSliderAreaStyle = menu.itsSliderThumbStyle = new GUIStyle();

        // The menu enters the scene as a copy made by Instantiate, while Menu, and the
        // itsMenuController fields of GameWorld and the help screen, keep pointing at the prefab.
        UnityEngine.Object.Instantiate(Menu);
    }
}
