using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives play/'s own scenes with play/'s commands.
static class Game
{
    static Game() => Scenes.Register();

    // Loads the scene afresh, with no PlayerPrefs, normal time and the given level chosen.
    public static void Load(string scene, int level = 0)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        GameController.fornext = false;
        Host.quit = false;
        MainMenu.levels_select = level;
        Host.LoadScene(scene);
    }

    // Runs the commands and returns what was printed.
    public static string Play(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { foreach (var command in commands) Program.Command(command); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);
    public static bool Active(string name) => Obj(name).activeInHierarchy;
    public static T Get<T>(string name) => Obj(name).GetComponent<T>();
    public static string Controller(string name) => Get<Animator>(name).runtimeAnimatorController?.name;
}
