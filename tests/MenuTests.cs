/*
 * Drives the menu through Program.Start, Command and Main, then checks SceneManager.objects and
 * the printed screen. Each test begins with Start, which reloads Menu; static state such as the
 * StatsPage counters and AudioManager.instance carries over between tests.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    static GameObject Named(string name)
    {
        return SceneManager.objects.Single(o => o.name == name);
    }

    [Fact]
    public void ButtonsGrowOnHoverAndLoadTheirScene()
    {
        Program.Start();
        var stats = Named("Stats");
        Program.Command("enter Stats");
        // Compared to three decimal places, as a float.
        Assert.Equal(1.1f, stats.transform.localScale.x, 3);
        Program.Command("exit Stats");
        Assert.Equal(1f, stats.transform.localScale.x);

        // Its scene is not in the build, so LoadScene returns before clearing anything.
        new GameObject("Nowhere").AddComponent<SceneTransitionButton>().Scene = "Nowhere";
        var menu = SceneManager.objects.ToArray();
        Program.Command("click Nowhere");
        Assert.Equal(menu, SceneManager.objects);

        Program.Command("click Stats");
        // The unkept menu button is removed, so the Stats found next is the page.
        Assert.DoesNotContain(stats, SceneManager.objects);
        Assert.NotNull(Named("Stats").GetComponent<TextMeshPro>().text);
    }

    [Fact]
    public void ClickingQuitEndsTheGame()
    {
        var screen = new StringWriter();
        var console = Console.Out;
        Console.SetOut(screen);
        // Main stops reading once quitting fires, so the line after click Quit is never run and
        // the Pack scene never appears.
        Console.SetIn(new StringReader("enter Quit\nclick Quit\nclick Open Pack\n"));
        try
        {
            Program.Main(new string[0]);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Show drops trailing zeros, so the hovered scale prints as 1.1.
        Assert.Contains("Quit  at (0, 0, 0)  scale (1.1, 1.1, 1.1)", screen.ToString());
        Assert.DoesNotContain("Pack Sound", screen.ToString());
    }

    [Fact]
    public void StatsShowsEachCount()
    {
        Program.Start();
        UnityEngine.Random.InitState(8); // a super rare pack
        Program.Command("click Open Pack");
        Program.Command("click Back");
        Program.Command("click Stats");
        var text = Named("Stats").GetComponent<TextMeshPro>().text;
        // The counters grow across tests, so the text is checked against their current values.
        Assert.Contains("Packs Opened: " + StatsPage.packsOpened + "\n", text);
        Assert.Contains("Super Rares Pulled: " + StatsPage.SRPulled + "\n", text);
        Assert.Contains("Secret Rares Pulled: " + StatsPage.SECPulled + "\n", text);
        Assert.Contains("Alt Arts Pulled: " + StatsPage.AAPulled + "\n", text);
        Assert.Contains("Alt Art Leaders Pulled: " + StatsPage.AALPulled + "\n", text);
        Assert.Contains("Manga Rares Pulled: " + StatsPage.MangaPulled + "\n", text);
        Assert.NotEqual(0, StatsPage.SRPulled);
    }

    [Fact]
    public void OneAudioManagerSurvivesSceneLoads()
    {
        Program.Start();
        var first = AudioManager.instance;
        Program.Command("click Open Pack");
        Program.Command("click Back");
        // Named uses Single, so this also proves that only one Audio Manager exists after the
        // reload.
        Assert.Same(first.gameObject, Named("Audio Manager"));
        Assert.Same(first, AudioManager.instance);
    }
}
