// The start: builds the scene, then reads the player's input, one command a line, until the game
// quits or the input ends.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Stops at the end of input or once the game quits; hasQuit is tested first, so no line is
    /// read after quitting.
    /// </summary>
    public static void Main()
    {
        GameScene.Build();
        Console.WriteLine("commands: wait S, press NAME, release NAME, axis NAME V, click NAME, slide N V, resize W H, screen, objects");
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null) Do(line, Console.Out);
        if (Application.hasQuit) Console.WriteLine("the game quit");
    }

    /// <summary>Carries out one command of the player.</summary>
    public static void Do(string line, TextWriter output)
    {
        // Any run of spaces separates words, so a name with a space in it cannot be given; a blank
        // line does nothing.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // Invariant culture, so 0.5 parses the same everywhere; a missing word or a bad number
        // throws, and the catch below reports it.
        float Number(int i) => float.Parse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture);
        try
        {
            switch (word[0])
            {
                case "wait":
                    // Seconds become frames at 60 a second: wait 1.5 runs Round(90) = 90 frames
                    // and wait 0 runs none. The loop stops early if the game quits.
                    for (int n = (int)Math.Round(Number(1) * 60); n > 0 && !Application.hasQuit; n--) Engine.Frame();
                    break;
                case "press":
                case "release":
                    Input.SetButton(word[1], word[0] == "press");
                    break;
                case "axis":
                    Input.SetAxis(word[1], Number(2));
                    break;
                case "click":
                    var target = GameObject.Find(word[1]);
                    if (target) Engine.Click(target);
                    else output.WriteLine("nothing to click named " + word[1]);
                    break;
                case "slide":
                    // The value lasts one frame, because Engine.Frame clears drags right after the
                    // OnGUI calls.
                    GUI.drags[(int)Number(1)] = Number(2);
                    break;
                case "resize":
                    // ScreenManager sees the new size on its next Update and sends
                    // ChangeGuiMatrix.
                    Screen.SetResolution((int)Number(1), (int)Number(2), false);
                    break;
                case "screen":
                    foreach (var item in GUI.drawn) output.WriteLine(item);
                    foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
                        if (text.renderer.enabled) output.WriteLine("text " + text.text);
                    output.WriteLine("cursor " + (Screen.showCursor ? "shown" : "hidden"));
                    break;
                case "objects":
                    foreach (GameObject g in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
                    {
                        // The material's alpha with two decimals when the renderer is on, "hidden"
                        // when it is off, nothing without a renderer; the emitter is shown the
                        // same way.
                        var seen = g.renderer == null ? "" : g.renderer.enabled ? FormattableString.Invariant($" alpha {g.renderer.material.color.a:0.00}") : " hidden";
                        var emitter = g.particleEmitter == null ? "" : g.particleEmitter.emit ? " emitter on" : " emitter off";
                        output.WriteLine($"{g.name} [{g.tag}] {g.transform.position}{seen}{emitter}");
                    }
                    break;
                default:
                    output.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
        {
            output.WriteLine("missing or bad number or name: " + line);
        }
    }
}
