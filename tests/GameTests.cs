/*
 * Drives the whole game scene through Host.Do text commands (wait, press, release, axis, slide,
 * click, resize, screen) and through Engine frames, then checks object names, component state,
 * saved settings and the lines GUI drew. Start resets the shared state each test needs, such as
 * the settings file, the random seed, the enemy period and a new scene; it must run before any
 * Play. Input, GUI, Engine, PlayerPrefs and the environment variable are static and shared, so the
 * assembly attribute below runs the tests one at a time. Copied prefabs carry "(Clone)" in their
 * names, which is how the assertions find them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of shared/JOBS.md, through the example's scene and the player's input.</summary>
public class GameTests
{
    /// <summary>
    /// A fixed file in the temp folder: Start points PLAYERPREFS_FILE at it, so a restart with
    /// keepPrefs reads back what the previous run in the same test saved.
    /// </summary>
    static readonly string Prefs = Path.Combine(Path.GetTempPath(), "beamcannon-test-playerprefs.txt");

    /// <summary>A new start of the program, with the saved settings of the last one or none.</summary>
    internal static void Start(bool keepPrefs = false, int period = 8)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Prefs);
        // Deleting the file gives the default settings and a zero best score; keepPrefs skips this
        // so the next start sees the saved values.
        if (!keepPrefs) File.Delete(Prefs);
        // A fixed seed, so the random draws repeat from run to run and the timed assertions hold.
        UnityEngine.Random.seed = 7;
        // Tests that must see many enemies quickly pass period 1 instead of the default 8.
        GameScene.PeriodTime = period;
        GameScene.Build();
    }

    /// <summary>
    /// Every command shares one StringWriter, and all that was written for the whole batch is
    /// returned, so "screen" belongs at the end of the batch whose state it should show.
    /// </summary>
    static string Play(params string[] lines)
    {
        var output = new StringWriter();
        foreach (var line in lines) Host.Do(line, output);
        return output.ToString();
    }

    /// <summary>Waits for the menu, aims the cannon from x 0 and fires once: -1 for 1.25 s is Quit,
    /// -1 for 0.5 s Start, 1 for 0.5 s Help.</summary>
    static string Choose(int axis, float seconds) =>
        Play("wait 0.7", $"axis Horizontal {axis}", FormattableString.Invariant($"wait {seconds}"), "axis Horizontal 0", "press Fire", "wait 0.1", "release Fire", "wait 0.5");

    /// <summary>
    /// Find gives null when no live object has the name, so a destroyed object makes Shows false.
    /// </summary>
    static bool Shows(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Counts every live object with the name, where Find stops at the first one; this is needed to
    /// see the two bosses.
    /// </summary>
    static int Count(string name) => UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == name);

    [Fact]
    public void TheMenuOpensWithMusicSpheresSignBoardAndRecords()
    {
        Start();
        // At 0.4 s the spheres are not out yet, and by 0.7 s they are, which is why most tests
        // wait 0.7 s before acting.
        Play("wait 0.4");
        Assert.False(Shows("StartSphere(Clone)"));
        var screen = Play("wait 0.3", "screen");
        Assert.True(GameObject.Find("GameMenuController(Clone)").audio.isPlaying);
        Assert.True(Shows("QuitSphere(Clone)") && Shows("StartSphere(Clone)") && Shows("HelpSphere(Clone)"));
        // At the default 800 by 600 screen this label is at (30, 58); after the resize test's 1600
        // by 1200 it is at (60, 116), twice as far.
        Assert.Contains("label Version 1.0 at (30, 58)", screen);
        // Both sliders read 1.00 because Start deleted the settings file.
        Assert.Contains("slider 1 1.00", screen);
        Assert.Contains("slider 2 1.00", screen);
        Assert.Contains("label 最高得点：0", screen);
    }

    [Fact]
    public void OnlyTheSphereTheAimedBeamHitsIsChosen()
    {
        Start();
        // Firing from x 0 without aiming hits no sphere, so the menu stays.
        Play("wait 0.7", "press Fire", "wait 0.3", "release Fire", "wait 0.5");
        Assert.True(Shows("StartSphere(Clone)") && Shows("GameMenuController(Clone)"));
        var screen = Play("axis Horizontal -1", "wait 0.5", "axis Horizontal 0", "press Fire", "wait 0.1", "release Fire", "wait 0.5", "screen");
        Assert.True(Shows("GameWorldController(Clone)"));
        Assert.False(Shows("GameMenuController(Clone)") || Shows("QuitSphere(Clone)") || Shows("HelpSphere(Clone)"));
        Assert.DoesNotContain("最高得点", screen);
    }

    [Fact]
    public void SettingsChangeTheBackdropAndVolumeAndAreBackOnTheNextStart()
    {
        Start();
        // Slider 1 at 0 turns the backdrop off and slider 2 sets the volume to 0.25; a drag takes
        // effect in the next frame, hence the wait before "screen".
        var screen = Play("wait 0.7", "slide 1 0", "slide 2 0.25", "wait 0.1", "screen");
        Assert.Contains("texture BackdropOff", screen);
        Assert.Contains("texture VolumeOn", screen);
        Assert.Equal(0, GameObject.Find("BackdropPlane").renderer.material.color.a);
        // A new start keeping the file must bring back the clear backdrop, the 0.25 volume and the
        // slider at 0.25.
        Start(keepPrefs: true);
        screen = Play("wait 0.7", "screen");
        Assert.Equal(0, GameObject.Find("BackdropPlane").renderer.material.color.a);
        Assert.Equal(0.25f, AudioListener.volume);
        Assert.Contains("slider 2 0.25", screen);
    }

    [Fact]
    public void HelpPagesShowTheirButtonsCloseToTheMenuAndKeepThePage()
    {
        Start();
        Choose(1, 0.5f);
        Play("wait 1");
        // The text is looked up again on each call, so it always reads the page shown now.
        Func<string> page = () => GameObject.Find("HelpText").GetComponent<TextMesh>().text;
        Assert.StartsWith("【操作】", page());
        Assert.True(Shows("CloseButton") && Shows("NextButton") && Shows("LastButton"));
        // The first page has no Prev or Top button, and the last page has no Next or Last button.
        Assert.False(Shows("PrevButton") || Shows("TopButton"));
        Play("click NextButton");
        Assert.True(Shows("PrevButton") && Shows("TopButton") && Shows("NextButton"));
        Play("click LastButton");
        Assert.StartsWith("【敵】", page());
        Assert.False(Shows("NextButton") || Shows("LastButton"));
        Play("click PrevButton", "click TopButton");
        Assert.StartsWith("【操作】", page());
        Assert.False(Shows("PrevButton") || Shows("TopButton"));
        Play("click NextButton", "click CloseButton", "wait 0.5");
        Assert.False(Shows("HelpScreen(Clone)"));
        Assert.True(Shows("GameMenuController(Clone)"));
        // The cannon still points where help was chosen, so firing again opens help, and it comes
        // back on the second page, the one left open when it was closed.
        Play("wait 0.7", "press Fire", "wait 0.1", "release Fire", "wait 1.5");
        Assert.StartsWith("【ビームと得点】", page());
        Assert.True(Shows("PrevButton"));
    }

    [Fact]
    public void QuitStopsTheMeteorsClearsTheBackdropHidesItselfAndQuits()
    {
        Start();
        Choose(-1, 1.25f);
        // The quit sequence needs about 3 s before hasQuit is set and the backdrop is clear.
        Play("wait 3");
        Assert.True(Application.hasQuit);
        Assert.False(GameObject.Find("MeteorGenerator").particleEmitter.emit);
        Assert.Equal(0, GameObject.Find("BackdropPlane").renderer.material.color.a);
        Assert.False(GameObject.Find("ByeScreen(Clone)").renderer.enabled);
    }

    [Fact]
    public void EnemiesComeInFourPeriodsThenAPairOfBosses()
    {
        Start(period: 1);
        Choose(-1, 0.5f);
        Play("wait 17.5");
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType(typeof(EnemyLifeControl)).Length);
        // FindObjectsOfType is used rather than Find, since two bosses share one name.
        Assert.Equal(2, Count("EnemyBoss(Clone)"));
        Assert.False(Shows("EnemyMother(Clone)"));
    }

    /// <summary>
    /// Runs at most 600 frames until something tagged Enemies is live, and gives null when none
    /// shows up.
    /// </summary>
    static GameObject NextEnemy()
    {
        for (int i = 0; i < 600 && !GameObject.FindWithTag("Enemies"); i++) Engine.Frame();
        return GameObject.FindWithTag("Enemies");
    }

    /// <summary>Keeps the cannon under an enemy until it is gone, firing or not.</summary>
    static void Follow(GameObject enemy, bool fire)
    {
        var cannon = GameObject.Find("CannonBody").transform;
        // Stops once the enemy is destroyed, since a destroyed object converts to false, or after
        // 3600 frames.
        for (int i = 0; i < 3600 && enemy; i++)
        {
            float dx = enemy.transform.position.x - cannon.position.x;
            // The axis steers toward the enemy and SetAxis clamps it to -1..1: a dx of 0.1 gives
            // 0.4, and a dx of 2 gives 1.
            Input.SetAxis("Horizontal", dx * 4);
            // Fires only when within 0.5 of being under the enemy; with fire false the enemy is
            // left to reach the cannon and crash.
            Input.SetButton("Fire", fire && Math.Abs(dx) < 0.5f);
            Engine.Frame();
        }
        Input.SetAxis("Horizontal", 0);
        Input.SetButton("Fire", false);
    }

    [Fact]
    public void ARoundCountsAKillACrashAndAnInvasionThenKeepsTheBestScore()
    {
        Start(period: 1);
        Choose(-1, 0.5f);
        Assert.Contains("cursor hidden", Play("screen"));
        Follow(NextEnemy(), fire: true);
        Assert.Matches("得点：[1-9]", Play("wait 0.1", "screen"));
        Follow(NextEnemy(), fire: false);
        Assert.Matches("衝突：[1-9]", Play("wait 0.1", "screen"));
        // Runs at most 7200 frames until the round's total is drawn, so it covers the enemies that
        // slip through as invasions.
        for (int i = 0; i < 7200 && !GUI.drawn.Any(d => d.Contains("総得点")); i++) Engine.Frame();
        var screen = Play("screen");
        Assert.Matches("侵入：[1-9]", screen);
        // A crash and an invasion happened, so no perfect-round message may follow.
        Assert.DoesNotContain("完全駆除成功", Play("wait 1", "screen"));
        var total = Regex.Match(screen, "総得点：([0-9]+)").Groups[1].Value;
        Assert.Contains("cursor shown", Play("wait 4", "screen"));
        Assert.True(Shows("GameMenuController(Clone)"));
        // Engine.errors stays 0 only if no SendMessage that needs a receiver went unanswered.
        Assert.Equal(0, Engine.errors);
        Start(keepPrefs: true);
        screen = Play("wait 0.7", "screen");
        // The trailing space stops a prefix match, so a total of 12 cannot pass on a best score of
        // 123.
        Assert.Contains("最高得点：" + total + " ", screen);
        Assert.Contains("プレイ回数：1 ", screen);
    }

    [Fact]
    public void TheBeamTakesTheBossApartAndItsStarsBurnOutUnscored()
    {
        Start();
        Choose(-1, 0.5f);
        // The boss is copied straight into play at x -4 instead of waiting for the period
        // schedule.
        var boss = (GameObject)UnityEngine.Object.Instantiate(GameScene.Boss, new Vector3(-4, 10, 0), Quaternion.identity);
        Play("wait 0.1");
        Assert.Equal(5, GameObject.Find("EnemyTrunk(Clone)").transform.childCount);
        Play("press Fire");
        for (int i = 0; i < 120 && boss; i++) Engine.Frame();
        Play("release Fire");
        // At least one tentacle must have come loose from its parent.
        Assert.Contains(UnityEngine.Object.FindObjectsOfType(typeof(EnemyTentacleControl)), t => ((Component)t).transform.parent == null);
        Assert.Equal(5, UnityEngine.Object.FindObjectsOfType(typeof(EnemyStarControl)).Length);
        var score = Regex.Match(Play("wait 0.1", "screen"), "得点：[0-9]+").Value;
        Assert.NotEqual("得点：0", score);
        var screen = Play("wait 5.5", "screen");
        // The score is unchanged 5.5 s later, so the stars that burned out scored nothing.
        Assert.Contains(score + " ", screen);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(EnemyStarControl)));
        Assert.False(Shows("Explosion(Clone)") || Shows("EnemyStars(Clone)"));
    }

    [Fact]
    public void AResizedWindowGivesEveryGuiItsNewMatrix()
    {
        Start();
        var screen = Play("wait 0.7", "resize 1600 1200", "wait 0.1", "screen");
        Assert.Contains("label Version 1.0 at (60, 116)", screen);
        // At 1600 by 1200 this label lands at (1278, 1152).
        Assert.Contains("label ビーム出力： [normal] at (1278, 1152)", screen);
        Assert.Contains("label プレイ回数：0 at (40, 480)", screen);
    }
}
