/*
 * Drives the example as a player would: each test joins command lists into one input, runs it
 * through Program.Play with a new StringWriter and checks the logged lines. The lists build on one
 * another, since Game opens the game, Dough makes the dough, and Tray, InOil, Garnish and Eat each
 * extend the one before, so later tests start from a given stage. Program.Play calls Engine.Open,
 * which destroys the last run's objects and clears its coroutines and pending load. Checks use
 * Contains, exact tails with TakeLast, or InOrder for lines in sequence with others between.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one world, so the tests play one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example with typed commands and reads what the player sees and hears.
/// </summary>
public abstract class Player
{
    /// <summary>
    /// "wait 3.5" is 35 frames, enough for the three-second loading screen, so the game panels are
    /// shown when a list that starts with Game goes on.
    /// </summary>
    protected static readonly string[] Game = { "click Play_BTN", "wait 3.5" };
    /// <summary>
    /// The waits, 10, 11, 17 and 20 frames, let each ingredient's timed steps end before the next
    /// drag.
    /// </summary>
    protected static readonly string[] Dough = Game.Concat(new[] { "drag Wheat bowl", "wait 1", "drag sugar bowl", "wait 1.1", "drag plate_Rack bowl", "wait 1.7", "drag Egg bowl", "wait 2" }).ToArray();
    /// <summary>
    /// Tops three plates: the first click goes to the plate chosen when the garnish opens, PLATE[0]
    /// in these tests, then PLATE[1] and PLATE[2] are chosen by drag; Eat adds PLATE[3].
    /// </summary>
    protected static readonly string[] Topped3 = { "click panel1[0]", "drag GarnishScript PLATE[1]", "click panel1[1]", "drag GarnishScript PLATE[2]", "click panel1[2]" };
    StringWriter output;

    protected static string[] Tray(int shape)
    {
        // Each tray donut goes to its own slot; the 15 frames cover the fade to frying.
        return Game.Concat(new[] { "click SHAP1_btn(" + shape + ")", "drag TrayOF1stSeen/0 TraySlot1", "drag TrayOF1stSeen/1 TraySlot2", "drag TrayOF1stSeen/2 TraySlot3", "drag TrayOF1stSeen/3 TraySlot4", "wait 1.5" }).ToArray();
    }

    protected static string[] InOil(int shape, int donuts)
    {
        // Lights the stove, then moves the first donuts into the pan: InOil(0, 3) drags
        // TRAY_FRT_child[0] to [2] onto PanSlot1 to PanSlot3, and InOil(0, 0) only lights the
        // stove.
        return Tray(shape).Concat(new[] { "click STOVEBTN" }).Concat(Enumerable.Range(0, donuts).Select(i => "drag TRAY_FRT_child[" + i + "] PanSlot" + (i + 1))).ToArray();
    }

    protected static string[] Garnish(int shape)
    {
        // With all four in the oil, the second stove click ends the frying and 18 frames cover the
        // fade to the garnish.
        return InOil(shape, 4).Concat(new[] { "click STOVEBTN", "wait 1.8" }).ToArray();
    }

    protected static string[] Eat()
    {
        // The fourth plate is topped, then TapToEat and its fade.
        return Garnish(0).Concat(Topped3).Concat(new[] { "drag GarnishScript PLATE[3]", "click panel1[0]", "click TapToEat", "wait 1.5" }).ToArray();
    }

    protected List<string> Play(params string[][] commands)
    {
        output = new StringWriter();
        // One newline-joined input; Play returns once it is read to the end.
        Program.Play(new StringReader(string.Join("\n", commands.SelectMany(c => c))), output);
        return Said();
    }

    protected List<string> Said()
    {
        // Can be called again after direct calls, since Engine.log still writes to this output.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    /// <summary>
    /// These lines were said in this order, with any others between them.
    /// </summary>
    protected static void InOrder(List<string> said, params string[] expected)
    {
        int at = 0;
        foreach (string line in expected)
        {
            // IndexOf searches from at, and the +1 makes the next search start past this match; a
            // missing line gives -1 + 1 = 0 and fails. With said [a, b, a] and expected [b, a], at
            // becomes 2, then 3.
            at = said.IndexOf(line, at) + 1;
            Assert.True(at > 0, "not said in order: " + line);
        }
    }
}

public class Jobs : Player
{
    [Fact]
    public void MenuOpensWithFullMusicBannerAndIcon()
    {
        // One frame is needed, since loading a scene runs Awake only and Start runs inside a
        // frame.
        List<string> said = Play(new[] { "wait 0.1", "look MusicManager" });
        Assert.Contains("ad: banner shown", said);
        Assert.Contains("cross-promotion: icon shown", said);
        Assert.Contains("MusicManager: shown, tag Untagged, volume 1 enabled", said);
    }

    [Fact]
    public void PlayLoadsTheGameWithQuietMusic()
    {
        List<string> said = Play(new[] { "click Play_BTN", "look MusicManager", "look loding_MAin" });
        // The scene loads at the end of the click's frame, so both looks already see scene 1.
        Assert.Equal(new[] { "sound buttonSound played", "ad: banner hidden", "cross-promotion: icon hidden", "ad: interstitial shown", "scene 1 loaded", "MusicManager: shown, tag Untagged, volume 0.2 enabled", "loding_MAin: shown, tag Untagged" }, said.TakeLast(7));
    }

    [Fact]
    public void MenuLinksOpenTheirPages()
    {
        List<string> said = Play(new[] { "click Privacy_Policy", "click Rate", "click More" });
        Assert.Equal(new[] { "sound levelSlectionSound played", "page: privacy policy opened", "sound levelSlectionSound played", "page: rate us opened", "sound levelSlectionSound played", "page: more apps opened" }, said.TakeLast(6));
    }

    [Fact]
    public void BackOnTheMenuAsksToQuit()
    {
        List<string> said = Play(new[] { "back" });
        Assert.Equal(new[] { "sound buttonSound played", "ad: interstitial shown", "QuitPopup shown" }, said.TakeLast(3));
    }

    [Fact]
    public void LoadingScreenStaysThreeSeconds()
    {
        // At 3.2 seconds MAIN_Donut is still hidden; one frame later the loading screen has gone
        // and the panels show.
        List<string> said = Play(new[] { "click Play_BTN", "wait 3.2", "look MAIN_Donut", "wait 0.1", "look MAIN_Donut", "look BTNBOX", "look loding_MAin" });
        InOrder(said, "MAIN_Donut: hidden, tag Untagged", "loding_MAin hidden", "MAIN_Donut shown", "BTNBOX shown");
        InOrder(said, "BTNBOX shown", "MAIN_Donut: shown, tag Untagged", "BTNBOX: shown, tag Untagged", "loding_MAin: hidden, tag Untagged");
    }

    [Fact]
    public void DoughTakesTheIngredientsInTurn()
    {
        // Skip(2) drops Game's commands, already given as the first list.
        List<string> said = Play(Game, new[] { "look FIRSTmachine" }, Dough.Skip(2).ToArray(), new[] { "look FIRSTmachine" });
        Assert.Contains("FIRSTmachine: shown, tag Untagged, interactable False", said);
        InOrder(said, "sound SODA_coilliderSound played", "MAIN_Donut: WheatAnimation played", "HAND[0]: SweetAnimation played", "sound SODA_coilliderSound played", "MAIN_Donut: SugarAnimation played", "HAND[0]: cheezAnimation played", "sound chamcha_COlSound played", "MAIN_Donut: CheezAnimation played", "HAND[0]: EggAnimation played", "sound EggCrack_EATSound played", "Bowl_EGG shown", "Bowl_EGG hidden", "HAND[2]: BOARDAnimation played");
        // The last line is the final look, so the machine became clickable only once all four
        // ingredients were in.
        Assert.Equal("FIRSTmachine: shown, tag Untagged, interactable True", said.Last());
    }

    [Fact]
    public void MachinesRunWithTheirHints()
    {
        List<string> said = Play(Dough, new[] { "click FIRSTmachine", "wait 1.4", "click machnine2_BTN", "wait 4" });
        InOrder(said, "sound JUICERSound played", "MAIN_Donut: 1stMACHNIEAnimation played", "HAND[2]: PIpe_BTNAnimation played", "sound JUICERSound played", "MAIN_Donut: 2ndMACHNIEAnimation played", "HAND[0]: ROLINGPINAnimation played");
    }

    [Fact]
    public void ShapeGoesToEveryTrayDonut()
    {
        // After the shape click, TrayOF1stSeen/3 shows Donut_shaps[2]; TRAY_FRT_child[3] has it
        // too but looks hidden, since MAIN_FRY is still hidden.
        List<string> said = Play(Game, new[] { "click SHAP1_btn(2)", "wait 1", "look TrayOF1stSeen/3", "look TRAY_FRT_child[3]" });
        Assert.Contains("MAIN_Donut: Donuts_Square_BTNAnimation played", said);
        Assert.Contains("HAND[3]: pickUPAnimation played", said);
        Assert.Equal(new[] { "TrayOF1stSeen/3: shown, tag DonutsRound, sprite Donut_shaps[2] enabled", "TRAY_FRT_child[3]: hidden, tag DonutsRound, sprite Donut_shaps[2] enabled" }, said.TakeLast(2));
    }

    [Fact]
    public void FullTrayFadesToFrying()
    {
        List<string> said = Play(Tray(0), new[] { "look TraySlot4" });
        // One sound for each donut that reaches its slot.
        Assert.Equal(4, said.Count(l => l == "sound DonutsSound played"));
        InOrder(said, "FADE shown", "MAIN_Donut hidden", "MAIN_FRY shown", "FADE hidden", "TraySlot4: hidden, tag DonutsPos4, sprite none enabled");
    }

    [Fact]
    public void FryingEndsWhenAllFourDonutsAreInTheOil()
    {
        List<string> said = Play(InOil(0, 0), new[] { "look PAN/0" });
        InOrder(said, "sound fireSound played", "Bubbles shown", "fire shown", "MAIN_FRY: fireAnimation played");
        Assert.Contains("PAN/0: shown, tag Untagged, sprite none enabled", said);

        // A second run from a fresh start: with three donuts in the oil the stove can't be turned
        // off, and the fourth donut makes it interactable again.
        said = Play(InOil(0, 3), new[] { "click STOVEBTN", "look STOVEBTN", "drag TRAY_FRT_child[3] PanSlot4", "look STOVEBTN", "click STOVEBTN", "wait 1.8" });
        // One fade to frying and one to the garnish.
        Assert.Equal(2, said.Count(l => l == "FADE shown"));
        // SkipWhile keeps everything from the first "STOVEBTN:" look on.
        Assert.Equal(new[] { "STOVEBTN: shown, tag Untagged, interactable False", "sound DonutsSound played", "STOVEBTN: shown, tag Untagged, interactable True", "fire hidden", "MAIN_FRY: fireAnimation stopped", "FADE shown", "MAIN_FRY hidden", "Garnish shown", "FADE hidden" }, said.SkipWhile(l => !l.StartsWith("STOVEBTN:")));
    }

    [Fact]
    public void GarnishTopsAndSprinklesTheChosenPlate()
    {
        // Garnish(2) picks the third shape, so PLATE[1]/0 shows Shap_Donut[2].
        List<string> said = Play(Garnish(2), new[] { "look PLATE[1]/0", "look panel1[1]", "drag GarnishScript PLATE[1]", "click panel1[1]", "click CHuran", "click Sprinkle_BTN(2)", "look PLATE[1]/1", "look eatPlate[1]/1", "look PLATE[1]/2", "look eatPlate[1]/2", "click PanelBAR_BTN(0)", "look TapToEat" });
        Assert.Contains("PLATE[1]/0: shown, tag Untagged, sprite Shap_Donut[2] enabled", said);
        Assert.Contains("panel1[1]: shown, tag Untagged, sprite Topping3[1] enabled, interactable True", said);
        Assert.Equal(new[] { "sound JUiceDropSound played", "PLATE[1]/1: animation played", "panelBAR[1] shown", "panelBAR[0] hidden", "sound JUiceDropSound played", "PLATE[1]/2: animation played", "PLATE[1]/1: shown, tag Untagged, sprite Topping3[1] enabled", "eatPlate[1]/1: hidden, tag Untagged, sprite Topping3[1] enabled", "PLATE[1]/2: shown, tag Untagged, sprite Sprinkle3[2] enabled", "eatPlate[1]/2: hidden, tag Untagged, sprite Sprinkle3[2] enabled", "panelBAR[0] shown", "panelBAR[1] hidden", "TapToEat: hidden, tag Untagged, interactable True" }, said.TakeLast(13));
    }

    [Fact]
    public void EatingShowsTheDecoratedPlates()
    {
        List<string> said = Play(Eat(), new[] { "look eatPlate[3]/1" });
        // The eat plates show the toppings given on the garnish plates.
        Assert.Equal(new[] { "ad: interstitial shown", "sound levelSlectionSound played", "FADE shown", "Garnish hidden", "EatUP shown", "more_BTNBOX hidden", "REPLY_BTNbox shown", "FADE hidden", "eatPlate[3]/1: shown, tag Untagged, sprite Topping1[0] enabled" }, said.TakeLast(9));
    }

    [Fact]
    public void PauseAndResume()
    {
        List<string> said = Play(Game, new[] { "click Pause_BTN", "click Resume_BTN" });
        Assert.Equal(new[] { "sound levelSlectionSound played", "Pause_panel shown", "ad: interstitial shown", "sound levelSlectionSound played", "Pause_panel hidden" }, said.TakeLast(5));
    }

    [Fact]
    public void MusicOffAndOnAgain()
    {
        List<string> said = Play(Game, new[] { "click Music_BTNBOX", "look Music_BTNBOX", "look MusicManager", "click Music_BTNBOX", "look Music_BTNBOX", "look MusicManager" });
        Assert.Equal(new[] { "Music_BTNBOX: shown, tag Untagged, sprite Music[0] enabled, interactable True", "MusicManager: shown, tag Untagged, volume 0.2 not enabled", "sound levelSlectionSound played", "Music_BTNBOX: shown, tag Untagged, sprite Music[1] enabled, interactable True", "MusicManager: shown, tag Untagged, volume 0.2 enabled" }, said.TakeLast(5));
    }

    [Fact]
    public void ReplayHomeAndMenuLeaveTheGame()
    {
        // Replay reloads scene 1 with its loading screen; then Pause and Menu load scene 0.
        List<string> said = Play(Eat(), new[] { "click Replay_BTN", "look loding_MAin", "wait 3.5", "click Pause_BTN", "click Menu_BTN", "look Play_BTN" });
        InOrder(said, "REPLY_BTNbox shown", "sound levelSlectionSound played", "ad: interstitial shown", "scene 1 loaded", "loding_MAin: shown, tag Untagged");
        InOrder(said, "Pause_panel shown", "sound levelSlectionSound played", "ad: interstitial shown", "scene 0 loaded", "Play_BTN: shown, tag Untagged, interactable True");

        // A fresh run, to check HOME on its own.
        said = Play(Eat(), new[] { "click HOME", "wait 0.1" });
        Assert.Equal(new[] { "sound levelSlectionSound played", "ad: interstitial shown", "scene 0 loaded", "ad: banner shown", "cross-promotion: icon shown" }, said.TakeLast(5));
    }

    [Fact]
    public void MoreInTheGame()
    {
        List<string> said = Play(Game, new[] { "click More" });
        Assert.Equal(new[] { "sound levelSlectionSound played", "page: more apps opened" }, said.TakeLast(2));
    }

    [Fact]
    public void BackInTheGameReturnsToTheMenuWithOneMusic()
    {
        List<string> said = Play(Game, new[] { "back", "wait 0.1", "look MusicManager" });
        Assert.Equal(new[] { "sound buttonSound played", "ad: interstitial shown", "scene 0 loaded", "ad: banner shown", "cross-promotion: icon shown", "MusicManager: shown, tag Untagged, volume 1 enabled" }, said.TakeLast(6));
        // Counts the whole run: the menu loaded a second time starts no second copy of the song.
        Assert.Single(said, "sound songs[0] played");
    }

    [Fact]
    public void MusicManagerPausesResumesAndChangesSongsInTurn()
    {
        // Play with no commands only opens the menu; the methods below are then called directly
        // and Said reads what they logged.
        Play();
        MusicManager music = MusicManager.Instance;
        music.pauseMusic();
        Assert.False(music.GetComponent<AudioSource>().enabled);
        music.resumeMusic();
        Assert.True(music.GetComponent<AudioSource>().enabled);
        music.changeMusic();
        music.changeMusic();
        music.changeMusic();
        // Three changes after songs[0] play songs[1], songs[2], then wrap round to songs[0].
        Assert.Equal(new[] { "sound songs[1] played", "sound songs[2] played", "sound songs[0] played" }, Said().TakeLast(3));
    }
}

public class Rules : Player
{
    [Fact]
    public void IngredientNotYetDraggableStaysOutOfTheBowl()
    {
        // Before the wheat, sugar and egg have no drag handler, so they never reach the bowl and
        // nothing reacts.
        List<string> said = Play(Game, new[] { "drag sugar bowl", "drag Egg bowl", "wait 1" });
        Assert.DoesNotContain(said, l => l.Contains("SODA") || l.Contains("Egg") || l.StartsWith("MAIN_Donut:"));
    }

    [Fact]
    public void UntoppedPlateClosesTheSprinkleBar()
    {
        // Dropping on untopped PLATE[2] hides the sprinkle bar and makes CHuran non-interactable;
        // returning to topped PLATE[0] makes it interactable again.
        List<string> said = Play(Garnish(0), new[] { "click panel1[0]", "click CHuran", "drag GarnishScript PLATE[2]", "look CHuran", "look panelBAR[1]", "drag GarnishScript PLATE[0]", "look CHuran" });
        Assert.Equal(new[] { "panelBAR[1] hidden", "CHuran: shown, tag Untagged, interactable False", "panelBAR[1]: hidden, tag Untagged", "CHuran: shown, tag Untagged, interactable True" }, said.TakeLast(4));
    }

    [Fact]
    public void TriangleSprinklesGoToChildThree()
    {
        // The second shape takes its sprinkles on child 3, while child 2 stays disabled.
        List<string> said = Play(Garnish(1), new[] { "click panel1[0]", "click CHuran", "click Sprinkle_BTN(1)", "look PLATE[0]/2", "look PLATE[0]/3", "look eatPlate[0]/3" });
        Assert.Equal(new[] { "PLATE[0]/2: shown, tag Untagged, sprite none not enabled", "PLATE[0]/3: shown, tag Untagged, sprite Sprinkle2[1] enabled", "eatPlate[0]/3: hidden, tag Untagged, sprite Sprinkle2[1] enabled" }, said.TakeLast(3));
    }

    [Fact]
    public void TapToEatWaitsForAllFourToppings()
    {
        // Three toppings plus one on a plate already topped keep TapToEat hidden; it shows only
        // once PLATE[3] is topped.
        List<string> said = Play(Garnish(0), Topped3, new[] { "click panel1[1]", "look TapToEat", "drag GarnishScript PLATE[3]", "click panel1[0]" });
        Assert.Equal(new[] { "TapToEat: hidden, tag Untagged, interactable True", "sound JUiceDropSound played", "PLATE[3]/1: animation played", "TapToEat shown" }, said.TakeLast(4));
    }
}
