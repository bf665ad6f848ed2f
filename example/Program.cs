// The example plays the engine's part for the game: it starts at the main menu, steps the frames
// and takes a player's taps as typed lines on standard input (README.md lists them). Saves last from
// one run to the next; a local server stands for the more-games server.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class player
{
    const string help = "tap OBJECT HANDLER [ARG] | hold OBJECT | release OBJECT | slide OBJECT VALUE | click X Y | gui TEXT | anim OBJECT STATE | step FRAMES | wait SECONDS | show | prefs | load SCENE | quit";

    public static void Main()
    {
        Engine.on_line = say;
        PlayerPrefs.load(Path.Combine(AppContext.BaseDirectory, "saves.txt"));
        WWW.proxy = more_games().proxy;
        scenes.register();
        Engine.load_scene("main_menu");
        Engine.step();
        Console.WriteLine(help);
        string line;
        while (!Engine.quit_requested && (line = Console.ReadLine()) != null)
        {
            try { run(line); }
            catch (Exception e) { Console.WriteLine("? " + e.Message + "\n" + help); }
            say(null);
        }
        PlayerPrefs.Save();
    }

    static string last;
    static int repeats;

    // Prints what the game prints; a run of the same line, as a burst of shots, is told once with
    // its count.
    static void say(string line)
    {
        if (line != null && line == last)
        {
            repeats++;
            return;
        }
        if (repeats > 0) Console.WriteLine("  (" + repeats + " times more)");
        repeats = 0;
        last = line;
        if (line != null) Console.WriteLine(line);
    }

    // The pages of the account that remote_more_games asks for, each the link to one game.
    public static more_games_server more_games()
    {
        more_games_server server = new more_games_server();
        for (int i = 1; i <= 3; i++)
            server.pages["/bsg/bsg_" + i + ".html"] = "https://play.google.com/store/apps/details?id=com.examplestudio.game" + i;
        return server;
    }

    // Runs one typed line; a tap, hold, slide or click is followed by one frame.
    public static void run(string line)
    {
        string[] w = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "tap": tap(w[1], w[2], w.Length > 3 ? w[3] : null); break;
            case "hold": case "release": Engine.hold(scenes.find(w[1]).GetComponent<Button>(), w[0] == "hold"); break;
            case "slide": scenes.find(w[1]).GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture); break;
            case "click": Engine.click(float.Parse(w[1]), float.Parse(w[2])); break;
            case "gui": Engine.click_gui(line.Trim().Substring(4)); break;
            case "anim": foreach (GameObject go in Engine.live().Where(o => o.name == w[1])) go.GetComponent<Animator>().Play(w[2]); return;
            case "step": Engine.step(int.Parse(w[1])); return;
            case "wait": Engine.run_seconds(float.Parse(w[1], CultureInfo.InvariantCulture)); return;
            case "show": foreach (GameObject go in Engine.live().Where(o => o.transform.parent == null)) show(go, 0); return;
            case "prefs": Console.WriteLine(PlayerPrefs.describe()); return;
            case "load": Engine.load_scene(w[1]); return;
            case "quit": Application.Quit(); return;
            default: Console.WriteLine(help); return;
        }
        Engine.step();
    }

    // Calls the handler as a Button's OnClick does, with its argument: a number, a word, or the
    // name of an object in the scene.
    static void tap(string target, string handler, string arg)
    {
        GameObject go = scenes.find(target) ?? throw new Exception("no object " + target);
        if (handler == "SetActive")
        {
            go.SetActive(bool.Parse(arg));
            return;
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) continue;
            ParameterInfo[] p = m.GetParameters();
            Engine.call(c, m, p.Length == 0 ? null : new object[] { value(arg, p[0].ParameterType) });
            return;
        }
        throw new Exception(target + " has no " + handler);
    }

    static object value(string arg, Type type)
    {
        if (type == typeof(int)) return int.Parse(arg);
        if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type == typeof(string)) return arg;
        GameObject go = scenes.find(arg) ?? throw new Exception("no object " + arg);
        if (type == typeof(Collision)) return new Collision { collider = go.GetComponent<Collider>() };
        return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
    }

    // The active objects, with the texts shown on them and where the scene's own objects stand.
    static void show(GameObject go, int depth)
    {
        if (!go.activeSelf) return;
        Text t = go.GetComponent<Text>();
        string where = depth == 0 && go.transform.position != Vector3.zero ? " at " + go.transform.position : "";
        Console.WriteLine(new string(' ', depth * 2) + go.name + (t != null ? ": " + t.text : "") + where);
        for (int i = 0; i < go.transform.childCount; i++) show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
