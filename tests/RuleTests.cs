/*
 * Checks single rules on small scenes built by hand: GameTests.Start or Engine.Reset clears the
 * shared state, objects are made outside the scene, given their fields, and then placed with
 * Engine.Load. Frames advances time one Engine.Frame at a time, and Drew looks for a label among
 * this frame's drawn items. Inputs are held through Input.SetButton between runs of Frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, on the few objects each needs.</summary>
public class RuleTests
{
    static void Frames(float seconds)
    {
        // Sixty frames a second, rounded: 0.1 s gives 6 frames, 1/60 s gives 1, and 0.5 s gives
        // 30.
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame();
    }

    /// <summary>
    /// Needs the whole label text followed by " at", so Drew("1 [low]") does not match "10 [low]".
    /// </summary>
    static bool Drew(string item) => GUI.drawn.Any(d => d.StartsWith("label " + item + " at"));

    static GameScoreCounter Counter()
    {
        var g = new GameObject("Score");
        g.AddComponent<AudioSource>();
        var counter = g.AddComponent<GameScoreCounter>();
        (counter.itsSaluteFire1, counter.itsSaluteFire2) = (new GameObject("Fire1"), new GameObject("Fire2"));
        // Loaded after the fields are set, so the counter wakes with them already in place.
        Engine.Load(g);
        return counter;
    }

    [Fact]
    public void EnemyDestroydScoresKillsChargesCrashesDownToZeroAndCountsInvasions()
    {
        GameTests.Start();
        var counter = Counter();
        counter.EnemyDestroyd(3, 4.5f, 2);
        Frames(0.1f);
        Assert.True(Drew("得点：135"));
        counter.EnemyDestroyd(1, 9, 1);
        counter.EnemyDestroyd(2, 9, 1);
        counter.EnemyDestroyd(4, 9, 0);
        Frames(0.1f);
        // After scoring 135, the assertions expect 0 rather than a negative score, with two
        // crashes and one invasion counted.
        Assert.True(Drew("得点：0") && Drew("衝突：2") && Drew("侵入：1"));
        counter.GameEnded();
        counter.CheckResult();
        Frames(0.5f);
        Assert.True(Drew("総得点：0"));
        Assert.False(Drew("完全駆除成功！") || GameObject.Find("Fire1(Clone)"));
    }

    [Fact]
    public void APerfectRoundGetsTheBonusTheMessageTheSaluteAndTheBestScore()
    {
        GameTests.Start();
        var counter = Counter();
        counter.EnemyDestroyd(1, 10, 2);
        counter.GameEnded();
        counter.CheckResult();
        Frames(0.5f);
        Assert.True(Drew("総得点：10100") && Drew("完全駆除成功！"));
        Assert.True(GameObject.Find("Fire1(Clone)") && GameObject.Find("Fire2(Clone)"));
        Assert.Equal(10100, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void TheCannonDrainsWhileFiringStopsOnVoidAndRechargesWithinItsLimits()
    {
        Engine.Reset();
        var g = new GameObject("CannonBody");
        var beam = g.AddComponent<ParticleEmitter>();
        var sound = g.AddComponent<AudioSource>();
        sound.clip = new AudioClip { length = 100 };
        var cannon = g.AddComponent<CannonEmitterControl>();
        cannon.itsMaximumPower = 100;
        cannon.itsEmission = 600;
        cannon.itsInfoLoStyle = new GUIStyle { name = "low" };
        Engine.Load(g);
        Input.SetButton("Fire", true);
        Frames(1);
        Assert.True(sound.isPlaying);
        // After 60 frames of firing, the beam reaches 0.008 per unit of the power left, here 95.5.
        Assert.Equal(95.5f * 0.008f, beam.maxEnergy, 3);
        Input.SetButton("Void", true);
        Frames(1);
        Assert.False(sound.isPlaying);
        // While Void is held the sound stops and the power reads 100 again.
        Assert.True(Drew("100"));
        Input.SetButton("Void", false);
        Frames(25);
        Assert.Equal(1.5f * 0.008f, beam.maxEnergy, 4);
        // After 25 s of firing the power is down to 1.5, and its label is drawn in the low style.
        Assert.True(Drew("1 [low]"));
        Input.SetButton("Fire", false);
        Frames(0.5f);
        Assert.False(sound.isPlaying);
        Input.SetButton("Fire", true);
        Frames(1 / 60f);
        // After 30 frames off and 1 frame firing, the power is 6 - 5/60 + 0.5.
        Assert.Equal((6 - 5 / 60f + 0.5f) * 0.008f, beam.maxEnergy, 3);
    }

    [Fact]
    public void MotorsFlipOnTheirScheduleAndASpinningStarStillFallsStraight()
    {
        Engine.Reset();
        var player = new GameObject("CannonBody") { tag = "Player" };
        Engine.Load(player);
        var magnet = new GameObject("Enemy1");
        magnet.transform.position = new Vector3(3, 20, 0);
        magnet.AddComponent<Enemy1Motor>();
        Engine.Load(magnet);
        var star = new GameObject("Star");
        star.transform.position = new Vector3(-5, 20, 0);
        star.AddComponent<Enemy5cMotor>();
        Engine.Load(star);
        Frames(0.5f);
        // The magnet moves from x 3 to 3.1 in 0.5 s and then back to 2.7 by 2.5 s, so its
        // direction flipped.
        Assert.Equal(3.1, magnet.transform.position.x, 0.01);
        Frames(2);
        Assert.Equal(2.7, magnet.transform.position.x, 0.01);
        Assert.Equal(17.5, magnet.transform.position.y, 0.01);
        // The star falls 1.2 a second, 3 in 2.5 s, to y 17, while drifting left and spinning.
        Assert.Equal(20 - 2.5 * 1.2, star.transform.position.y, 0.01);
        Assert.True(star.transform.position.x < -6);
        Assert.NotEqual(1, star.transform.rotation.w, 3);
    }
}
