/*
 * Opens packs with a seeded Random and checks the spawned cards, found by their CardBehavior and
 * told apart by a sorting layer named Card N for slot N. Each test reloads Menu through
 * Program.Start first and compares the static StatsPage counters with their values before the
 * click.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PackTests
{
    static GameObject[] Cards()
    {
        return SceneManager.objects.Where(o => o.GetComponent<CardBehavior>() != null).ToArray();
    }

    static GameObject InSlot(int slot)
    {
        // Single fails if no card, or more than one, is on that slot's layer.
        return Cards().Single(c => c.GetComponent<SpriteRenderer>().sortingLayerName == "Card " + slot);
    }

    [Fact]
    public void OpeningAPackSpawnsTwelveCardsAndCountsIt()
    {
        Program.Start();
        var opened = StatsPage.packsOpened;
        // Seeding just before the click makes that pack's draws repeatable.
        UnityEngine.Random.InitState(1);
        Program.Command("click Open Pack");
        // Twelve distinct names, each a prefab name plus (Clone) from Instantiate.
        Assert.Equal(12, Cards().Select(c => c.name).Distinct().Count());
        for (int slot = 0; slot < 12; slot++)
        {
            var card = InSlot(slot);
            Assert.Equal(PackTest.pack[slot] + "(Clone)", card.name);
            // A card's z equals its slot.
            Assert.Equal(slot, card.transform.position.z);
            Assert.NotNull(card.GetComponent<CardBehavior>().aud);
        }
        Assert.Equal(opened + 1, StatsPage.packsOpened);
    }

    // Each seed is the first found to give that kind of pack when the Pack scene loads (for AA, the one that
    // draws the last alt art).
    [Theory]
    [InlineData(1, 11, "Rares", "packsOpened", "Pack Sound")] // plain
    [InlineData(5, 9, "Leaders", "packsOpened", "Pack Sound")] // leader
    [InlineData(8, 11, "SR", "SRPulled", "SR Sound")]
    [InlineData(6, 11, "SEC", "SECPulled", "AA Sound")]
    [InlineData(250, 11, "AA", "AAPulled", "AA Sound")] // draws EB01-057_p1
    [InlineData(4, 11, "AAL", "AALPulled", "AA Sound")]
    [InlineData(525, 11, "Manga", "MangaPulled", "Manga Sound")]
    public void EachPackKindFillsItsSlotFromItsFolder(int seed, int slot, string folder, string counter, string sound)
    {
        Program.Start();
        // GetField finds the public static counter by the name given in the data.
        var pulled = typeof(StatsPage).GetField(counter);
        var before = (int)pulled.GetValue(null);
        UnityEngine.Random.InitState(seed);
        Program.Command("click Open Pack");
        Assert.Equal(PackTest.pack[slot] + "(Clone)", InSlot(slot).name);
        Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources/Prefabs/EB01CardPrefabs", folder,
            PackTest.pack[slot] + ".prefab")));
        Assert.Equal(before + 1, (int)pulled.GetValue(null));
        // Slot 10's card carries the pack kind's sound; SEC, AA and AAL all share AA Sound.
        Assert.Equal(sound, InSlot(10).GetComponent<CardBehavior>().aud.name);
    }

    [Fact]
    public void ClickingACardPlaysItsSoundAndSlidesItOff()
    {
        Program.Start();
        Program.Command("click Open Pack");
        var card = InSlot(0);
        var sound = card.GetComponent<CardBehavior>().aud;
        Assert.False(sound.isPlaying);
        Program.Command("click " + card.name);
        Assert.True(sound.isPlaying);
        // One frame moves the card 0.1 left, so 119 frames give -11.9; two frames later it is
        // inactive.
        Assert.Equal(-0.1f, card.transform.position.x, 3);
        Program.Command("wait 118");
        Assert.Equal(-11.9f, card.transform.position.x, 3);
        Assert.True(card.activeSelf);
        Program.Command("wait 2");
        Assert.False(card.activeSelf);
        // Only the clicked card moves; the rest stay at x 0.
        Assert.All(Cards().Where(c => c != card), c => Assert.Equal(0, c.transform.position.x));
    }
}
