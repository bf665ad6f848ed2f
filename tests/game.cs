using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a fresh start of the game on a new phone: the engine, the saves and the scripts'
// static fields as they were before the first start. The scenes are the example's.
public abstract class game
{
    static Dictionary<FieldInfo, object> statics;
    static more_games_server server;

    protected game()
    {
        if (statics == null)
        {
            scenes.register();
            server = player.more_games();
            statics = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(InGameGUI).Assembly.GetTypes())
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
            }
        }
        relaunch();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.file = null;
        WWW.proxy = server.proxy;
    }

    // The game closed and started again on the same phone: the saves stay.
    protected static void relaunch()
    {
        foreach (KeyValuePair<FieldInfo, object> field in statics) field.Key.SetValue(null, field.Value);
        Engine.on_line = null;
        Engine.reset();
    }

    protected static void start(string scene)
    {
        Engine.load_scene(scene);
        Engine.step();
    }

    // The player's way into a level: the main menu, a level button, the start tap.
    protected static void play(int level)
    {
        start("main_menu");
        run("tap main_menu level_btn_pressed " + level, "step 1", "tap game_starter start_game");
    }

    protected static void run(params string[] lines)
    {
        foreach (string line in lines) player.run(line);
    }

    protected static GameObject find(string name) { return scenes.find(name); }
    protected static T get<T>(string name) { return find(name).GetComponent<T>(); }
    protected static bool shown(string name) { return find(name) != null && find(name).activeInHierarchy; }
    protected static string text(string name) { return get<Text>(name).text; }
    protected static int count(string line) { return Engine.output.Count(l => l == line); }
    protected static bool printed(string start) { return Engine.output.Any(l => l.StartsWith(start)); }
}
