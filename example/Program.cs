// The host's part: it sets up the build's scenes as their inspector would, and turns typed commands into
// the player's mouse. Start: dotnet run --project example [seed]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    static readonly Dictionary<string, string> mouse = new Dictionary<string, string>
    {
        { "click", "OnMouseDown" }, { "enter", "OnMouseEnter" }, { "exit", "OnMouseExit" }
    };

    public static void Main(string[] args)
    {
        var quit = false;
        Application.quitting += () => quit = true;
        if (args.Length > 0)
            UnityEngine.Random.InitState(int.Parse(args[0]));
        Console.Write(Start());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Console.Write(Command(line));
    }

    /// <summary>Fills the build's scenes, loads Menu and runs a frame; returns the screen.</summary>
    public static string Start()
    {
        SceneManager.scenes["Menu"] = () =>
        {
            Make<AudioManager>("Audio Manager");
            Make<SceneTransitionButton>("Open Pack").Scene = "Pack";
            Make<SceneTransitionButton>("Stats").Scene = "Stats";
            Make<QuitButton>("Quit");
        };
        SceneManager.scenes["Pack"] = () =>
        {
            var pack = Make<PackTest>("Pack");
            pack.aud = Make<AudioSource>("Pack Sound");
            pack.SR = Make<AudioSource>("SR Sound");
            pack.AA = Make<AudioSource>("AA Sound");
            pack.manga = Make<AudioSource>("Manga Sound");
            Make<SceneTransitionButton>("Back").Scene = "Menu";
        };
        SceneManager.scenes["Stats"] = () =>
        {
            var page = Make<StatsPage>("Stats");
            typeof(StatsPage).GetField("text", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(page, page.gameObject.AddComponent<TextMeshPro>());
            Make<SceneTransitionButton>("Back").Scene = "Menu";
        };
        SceneManager.LoadScene("Menu");
        SceneManager.Frame();
        return Screen();
    }

    /// <summary>
    /// Runs one typed line: click, enter or exit NAME sends that mouse event to the active object of that
    /// name within a frame; wait N runs N frames. Returns what the line says, then the screen.
    /// </summary>
    public static string Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var said = "";
        if (words.Length == 2 && mouse.TryGetValue(words[0], out var message))
            SceneManager.Frame(() =>
            {
                var target = SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.name == words[1]);
                if (target == null)
                    said = "There is no active object named " + words[1] + ".\n";
                else
                    target.SendMessage(message);
            });
        else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out var frames))
            for (int i = 0; i < frames; i++)
                SceneManager.Frame();
        else
        {
            said = "Commands: click NAME, enter NAME, exit NAME, wait N\n";
            SceneManager.Frame();
        }
        return said + Screen();
    }

    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>Each active object: position, scale, sorting layer, text, and its sound.</summary>
    static string Screen()
    {
        var screen = "--\n";
        foreach (var o in SceneManager.objects.Where(o => o.activeSelf))
        {
            screen += o.name + "  at " + Show(o.transform.position) + "  scale " + Show(o.transform.localScale);
            var sprite = o.GetComponent<SpriteRenderer>();
            if (sprite != null)
                screen += "  layer " + sprite.sortingLayerName;
            var sound = o.GetComponent<AudioSource>() ?? o.GetComponent<CardBehavior>()?.aud;
            if (sound != null)
                screen += "  sound " + sound.name + (sound.isPlaying ? " playing" : "");
            var text = o.GetComponent<TextMeshPro>();
            if (text != null)
                screen += "\n  " + text.text.TrimEnd().Replace("\n\n", "\n").Replace("\n", "\n  ");
            screen += "\n";
        }
        return screen;
    }

    static string Show(Vector3 v)
    {
        return FormattableString.Invariant($"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})");
    }
}
