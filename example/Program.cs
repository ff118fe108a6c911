// The player: starts the game at build index 0 and reads one command per line from standard input
// (see shared/DESIGN.md "Scenes and the start"). Debug.Log lines are printed as they happen.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Set before Boot so the first scene can be built through Scenes.Build.
        EngineHost.SceneBuilder = Scenes.Build;
        EngineHost.Boot(0);
        string line;
        // Reads until end of input; ReadLine returns null then and Main returns.
        while ((line = Console.ReadLine()) != null)
        {
            // At most three parts, so the last keeps its inner spaces: "type Name hello world"
            // gives type, Name and "hello world"; runs of spaces add no empty parts.
            string[] a = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) continue;
            try
            {
                Run(a);
            }
            catch (Exception e)
            {
                // A missing argument or an unparsable number throws inside Run, is reported here
                // with the line, and the loop goes on.
                Console.WriteLine("! " + line.Trim() + ": " + e.Message);
            }
        }
    }

    static float F(string s)
    {
        // Invariant culture, so "0.5" reads the same whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Run(string[] a)
    {
        // Stays true for commands that report nothing, so only tap, slide and type can print the
        // miss message.
        bool done = true;
        switch (a[0])
        {
            case "frames": EngineHost.Frames(int.Parse(a[1])); break;
            case "tap": done = EngineHost.Tap(a[1]); break;
            case "slide": done = EngineHost.Slide(a[1], F(a[2])); break;
            case "type": done = EngineHost.Type(a[1], a.Length > 2 ? a[2] : ""); break;
            // Key names match ignoring case; any word but "down" counts as up.
            case "key": EngineHost.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true), a[2].Trim() == "down"); break;
            case "stick": ETCInput.SetJoystick("Move", new Vector2(F(a[1]), F(a[2]))); break;
            case "touch":
                EngineHost.SetMousePosition(new Vector3(F(a[1]), F(a[2]), 0));
                HedgehogTeam.EasyTouch.EasyTouch.SimulateTap(new Vector2(F(a[1]), F(a[2])));
                break;
            case "show": foreach (string s in EngineHost.Show()) Console.WriteLine(s); break;
            default: Console.WriteLine("? frames N | tap NAME | slide NAME V | type NAME TEXT | key KEY down|up | stick X Y | touch X Y | show"); break;
        }
        if (!done) Console.WriteLine("! nothing active to " + a[0] + " named " + a[1]);
    }
}
