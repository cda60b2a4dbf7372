// The start: does Unity's part for the game's scripts. It builds the scene, runs frames on a fixed
// game clock and turns a person's commands, one a line, into touches, clicks and typing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each Game replaces the shared writer and resets the engine loop, so only the newest instance
/// drives the scene and prints output.
/// </summary>
public class Game
{
    public GameController controller;
    static TextWriter output = Console.Out;

    /// <summary>
    /// The handler is added once for the type and reads the output field each time a URL is opened,
    /// so it writes to the writer of the most recent Game.
    /// </summary>
    static Game() { Application.urlOpened += url => output.WriteLine("open url: " + url); }

    public Game(TextWriter writer)
    {
        output = writer;
        // The reset comes before Scene.Build, so the new scene is not mixed with objects or state
        // from an earlier run; one frame then runs before any command is read.
        EngineLoop.Reset();
        controller = Scene.Build();
        EngineLoop.RunFrame();
    }

    public static void Main(string[] args)
    {
        // Commands come from the file named by the first argument, or from standard input when
        // there is none.
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Game game = new Game(Console.Out);
        // The loop ends at the end of input or on quit, and OnApplicationQuit runs after either
        // one.
        for (string line; (line = input.ReadLine()) != null;)
            if (!game.Run(line)) break;
        game.controller.OnApplicationQuit();
    }

    void Frames(int count) { for (int i = 0; i < count; i++) EngineLoop.RunFrame(); }

    /// <summary>
    /// The whole touch list is replaced by this single touch, and it stays there through the frame
    /// until Release empties the list.
    /// </summary>
    void Touch(Vector2 at, TouchPhase phase, Vector2 delta = default) { Input.touches = new List<Touch> { new Touch(at, phase) { deltaPosition = delta } }; Frames(1); }

    void Release() { Input.touches = new List<Touch>(); Frames(1); }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // Runs one command; false ends the session.
    public bool Run(string line)
    {
        // Only the first space splits the command from its argument. For "swipe 10 20 30 40", arg
        // is "10 20 30 40" and n holds four numbers; touch reads two of them and swipe reads four.
        string[] w = line.Trim().Split(' ', 2);
        string arg = w.Length > 1 ? w[1].Trim() : "";
        string[] n = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "": case "#": break;
            case "tap":
                // This finds the first object with this exact name that carries a GUITexture and
                // touches the centre of its screenRect. For a rect at x 40, y 0 that is 20 by 20,
                // the touch lands at (50, 10).
                GUITexture button = GameObject.all.Where(g => g.name == arg).Select(g => g.GetComponent(typeof(GUITexture)) as GUITexture).FirstOrDefault(b => b != null);
                if (button == null) { output.WriteLine("no button " + arg); break; }
                Rect r = button.screenRect;
                Touch(new Vector2(r.x + r.width / 2, r.y + r.height / 2), TouchPhase.Began);
                Release();
                break;
            case "touch":
                // GUI points count down from the top and touches count up from the bottom. On a
                // 480 px high screen, "touch 100 100" gives a touch at (100, 100) and a GUI click
                // at (100, 380).
                GUI.pendingClick = new Vector2(F(n[0]), Screen.height - F(n[1]));
                Touch(new Vector2(F(n[0]), F(n[1])), TouchPhase.Began);
                Release();
                break;
            case "swipe":
                Vector2 from = new Vector2(F(n[0]), F(n[1])), to = new Vector2(F(n[2]), F(n[3]));
                Touch(from, TouchPhase.Began);
                // The path is split into four Moved frames. From (0, 0) to (100, 40), the touch
                // visits (25, 10), (50, 20), (75, 30) and (100, 40), each with a delta of (25,
                // 10).
                for (int i = 1; i <= 4; i++) Touch(from + (to - from) * (i / 4f), TouchPhase.Moved, (to - from) * 0.25f);
                Release();
                break;
            case "click":
                // click X Y: a point in GUI coordinates (origin top left), for a button with no text.
                Vector2 at;
                // Exactly two numbers are taken as a point. Any other argument is looked up as
                // drawn text.
                if (n.Length == 2 && float.TryParse(n[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float cx) && float.TryParse(n[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float cy))
                    at = new Vector2(cx, cy);
                else
                {
                    // Among the items with this text, a Button comes first; otherwise the earliest
                    // drawn item wins, because OrderBy keeps the original order for ties.
                    GUI.Drawn item = GUI.drawnLastFrame.Where(d => d.text == arg).OrderBy(d => d.kind == "Button" ? 0 : 1).FirstOrDefault();
                    if (item == null) { output.WriteLine("nothing drawn reads " + arg); break; }
                    at = new Vector2(item.rect.x + item.rect.width / 2, item.rect.y + item.rect.height / 2);
                }
                GUI.pendingClick = at;
                // The click takes three frames: Began, then Ended, then no touch at all.
                Touch(new Vector2(at.x, Screen.height - at.y), TouchPhase.Began);
                Touch(new Vector2(at.x, Screen.height - at.y), TouchPhase.Ended);
                Release();
                break;
            case "type":
                if (iPhoneKeyboard.lastOpened == null) { output.WriteLine("no keyboard is open"); break; }
                // The text and done flag go to the keyboard opened last, and one frame then lets
                // the game read them.
                iPhoneKeyboard.lastOpened.text = arg;
                iPhoneKeyboard.lastOpened.done = true;
                Frames(1);
                break;
            case "wait":
                // The time is rounded to whole frames. At 30 frames a second, "wait 1.5" runs 45
                // frames.
                Frames((int)Math.Round(F(arg) * EngineLoop.FramesPerSecond));
                break;
            case "basket":
                // The cast truncates the number, so "2.7" means hoop 2.
                Basket((int)F(arg));
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("commands: tap NAME | touch X Y | swipe X1 Y1 X2 Y2 | click TEXT | click X Y | type TEXT | wait SECONDS | basket HOOP | show | quit");
                break;
        }
        return true;
    }

    // The physics engine's part: the ball last rolled drops through hoop N's Score trigger, in
    // above the rim and out below it, moving down.
    void Basket(int hoop)
    {
        // The ball chosen is the rolling one with the latest shotStartTime.
        BallScript ball = ((BallScript[])Object.FindObjectsOfType(typeof(BallScript))).Where(b => b.ballIsRolling).OrderBy(b => b.shotStartTime).LastOrDefault();
        Score score = GameObject.FindGameObjectsWithTag("Hoop").Select(g => (HoopScript)g.GetComponent("HoopScript"))
            .Where(h => h.hoopNumber == hoop).Select(h => (Score)h.scoreCtr.GetComponent("Score")).FirstOrDefault();
        if (ball == null || score == null) { output.WriteLine("no ball rolling or no hoop " + hoop); return; }
        Collider c = (Collider)ball.GetComponent(typeof(Collider));
        Vector3 rim = score.transform.position;
        // The ball enters at 0.2 above the trigger and exits 0.2 below it, moving down. It is then
        // set at height 0 before a frame runs.
        ball.transform.position = new Vector3(rim.x, rim.y + 0.2f, rim.z);
        score.OnTriggerEnter(c);
        ball.transform.position = new Vector3(rim.x, rim.y - 0.2f, rim.z);
        ball.rigidbody.velocity = new Vector3(0, -1, 0);
        score.OnTriggerExit(c);
        ball.transform.position = new Vector3(rim.x, 0, rim.z);
        Frames(1);
    }

    void Show()
    {
        foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
        {
            // A GUIText needs to be enabled to be listed, while a TextMesh needs its renderer
            // enabled; in both cases empty text is skipped.
            if (g.GetComponent(typeof(GUIText)) is GUIText t && t.enabled && !string.IsNullOrEmpty(t.text))
                output.WriteLine("text " + g.name + ": " + t.text);
            if (g.GetComponent(typeof(TextMesh)) is TextMesh m && g.renderer != null && g.renderer.enabled && !string.IsNullOrEmpty(m.text))
                output.WriteLine("text " + g.name + ": " + m.text);
        }
        // Each shown button or picture, with the texture it shows when that is not its own.
        output.WriteLine("buttons: " + string.Join(" ", GameObject.all.Where(g => g.activeInHierarchy && g.GetComponent(typeof(GUITexture)) is GUITexture b && b.enabled)
            .Select(g => (GUITexture)g.GetComponent(typeof(GUITexture))).Select(b => b.texture == null || b.texture.name == b.name ? b.name : b.name + "[" + b.texture.name + "]")));
        // Lines from the GUI are labelled by their kind in lower case, such as "button".
        foreach (GUI.Drawn d in GUI.drawnLastFrame.Where(d => !string.IsNullOrEmpty(d.text)))
            output.WriteLine(d.kind.ToLower() + ": " + d.text);
    }
}
