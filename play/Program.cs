/*
 * Drives the scene built by Scene from standard input. A set line becomes a SendMessage to the
 * manager, click presses a named button, and tap presses the mouse at a piece. Every recognised
 * line then runs 600 frames and prints the visible state. An unrecognised line prints the usage
 * hint and runs no frames, so it costs no game time and prints no screen.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene, runs one frame, then plays one typed action a line (set NAME VALUE,
/// click BUTTON, tap PIECE), letting 10 seconds of game time pass after each and printing the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// 600 frames at the stub's fixed 1/60 second make the 10 seconds, so waits and Invokes due
    /// within that span finish before the screen prints.
    /// </summary>
    const int FramesPerAction = 600;

    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        // Build must come first, because Load only awakens objects that already exist; the first
        // Frame then runs Start before any input.
        Scene.Build();
        Engine.Load();
        Engine.Frame();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "set")
            {
                // The value arrives as a string: set teamNum 3 calls set_teamNum with "3". A name
                // with no one-argument receiver only logs a line.
                Scene.manager.gameObject.SendMessage("set_" + words[1], words[2]);
            }
            else if (words.Length == 2 && words[0] == "click" && Scene.buttons.TryGetValue(words[1], out Button button))
            {
                Engine.Click(button);
            }
            else if (words.Length == 2 && words[0] == "tap" && Scene.pieces.TryGetValue(words[1], out GameObject piece))
            {
                // The tap lands on the piece's own position, and the next frame's raycast takes
                // the first created piece there, so on a shared square the earlier piece wins.
                Engine.Tap(piece.transform.position);
            }
            else
            {
                if (words.Length > 0) Console.WriteLine("? set NAME VALUE | click BUTTON | tap PIECE");
                continue;
            }
            for (int frame = 0; frame < FramesPerAction && !Engine.HasQuit; frame++)
            {
                Engine.Frame();
            }
            PrintScreen();
        }
    }

    static void PrintScreen()
    {
        Console.WriteLine("== screen");
        foreach (Text text in Scene.texts.Where(t => t.gameObject.activeInHierarchy))
        {
            Console.WriteLine("text " + text.gameObject.name + ": " + text.text);
        }
        foreach (GameObject dialog in Scene.dialogs.Where(d => d.activeInHierarchy))
        {
            var shown = Scene.buttons.Values.Where(b => b.transform.parent == dialog.transform)
                .Select(b => b.gameObject.name + (Scene.labels.TryGetValue(b, out Text label) ? " " + label.text : "") + (b.interactable ? " on" : " off"));
            Console.WriteLine("dialog " + dialog.name + ": " + string.Join(", ", shown));
        }
        Console.WriteLine("roll: " + (Scene.roll.interactable ? "on" : "off"));
        foreach (GameObject piece in Scene.pieces.Values.Where(p => p.activeInHierarchy))
        {
            FollowThePath path = piece.GetComponent<FollowThePath>();
            Console.WriteLine("piece " + piece.name + ": square " + path.wayPointIndex + ", stack " + path.howManyValue);
        }
        // The block is matched by exact position, so the (-1,-1) start spot reads off the board. A
        // block at (5,0) reports square 0, not 30, because FindIndex takes the first match.
        int block = Array.FindIndex(Scene.waypoints, w => w.position == Scene.penaltyBlock.transform.position);
        Console.WriteLine("penalty_block: " + (block < 0 ? "off the board" : "square " + block));
    }
}
