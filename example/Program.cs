// The engine's part for the two scenes: builds their objects in code as the scene files would, wires
// the fields that the scripts read, runs the frames and hands on the player's typed commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds no state of its own: every object lives in Engine.objects, and Menu and Game run only
/// from Engine.scenes, when a scene loads.
/// </summary>
public static class Program
{
    /// <summary>
    /// Reads commands from standard input until it ends.
    /// </summary>
    public static void Main()
    {
        Play(Console.In, Console.Out);
    }

    /// <summary>
    /// Opens the menu, then runs one command a line until the input ends.
    /// </summary>
    public static void Play(TextReader input, TextWriter output)
    {
        // Engine.log gets the same writer as the look lines, so the stubs' messages and the looks
        // come out interleaved in the order they happen.
        Engine.log = output;
        // The keys are build indexes, so a script's SceneManager.LoadScene(1) runs Game at the end
        // of that frame.
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Game;
        // Open destroys what an earlier Play left and clears its coroutines and pending load, so
        // Play can be called again in the same process.
        Engine.Open(0);
        for (string line; (line = input.ReadLine()) != null;)
        {
            // With RemoveEmptyEntries, repeated spaces make no empty words; a blank line gives no
            // words, verb "", and ends in "unknown".
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Named also finds hidden objects and takes the first of that name; a click on a
            // hidden button then does nothing, because OnPointerClick checks that it is shown and
            // interactable.
            GameObject target = words.Length > 1 ? Engine.Named(words[1]) : null;
            GameObject onto = words.Length > 2 ? Engine.Named(words[2]) : null;
            // An object without a Button gives null here, so "click" on it falls through to
            // "unknown".
            Button button = target ? target.GetComponent<Button>() : null;
            string verb = words.Length > 0 ? words[0] : "";
            if (verb == "click" && button)
            {
                // The click runs as the frame's input step: after Start for new behaviours, before
                // the trigger contacts and Update.
                Engine.Frame(() => button.OnPointerClick(null));
            }
            else if (verb == "drag" && target && onto)
            {
                // The drag handlers move target to onto's position, so Touch later in the same
                // frame finds both at one place and sends OnTriggerEnter2D; a target with no drag
                // handler stays put and touches nothing.
                Engine.Frame(() => Engine.Drag(target, onto.transform.position));
            }
            else if (verb == "back")
            {
                // The key is set in the input step so that this frame's Update sees
                // GetKeyDown(Escape); Frame resets it at its end, so it holds for one frame.
                Engine.Frame(() => Engine.key = KeyCode.Escape);
            }
            else if (verb == "wait" && words.Length > 1 && float.TryParse(words[1], out float seconds))
            {
                // Rounded to 100 ms frames with at least one: "wait 0.1" runs 1 frame, "wait 3.5"
                // runs 35; a number that fails to parse ends in "unknown".
                Engine.Wait(seconds);
            }
            else if (verb == "look" && target)
            {
                // The state is written before the frame below runs, so it shows the world as the
                // last command left it.
                output.WriteLine(Look(target));
                // A look also runs one empty frame, which moves the clock 100 ms.
                Engine.Frame(null);
            }
            else
            {
                // Runs no frame, so an unknown command leaves the clock where it was.
                output.WriteLine("unknown: " + line);
            }
        }
    }

    /// <summary>
    /// For example "Music_BTNBOX: shown, tag Untagged, sprite Music[1] enabled, interactable True";
    /// each part after the tag appears only when that component is present.
    /// </summary>
    static string Look(GameObject g)
    {
        string state = g.name + ": " + (g.activeInHierarchy ? "shown" : "hidden") + ", tag " + g.tag;
        Image image = g.GetComponent<Image>();
        Button button = g.GetComponent<Button>();
        AudioSource audio = g.GetComponent<AudioSource>();
        if (image)
        {
            state += ", sprite " + (image.sprite ? image.sprite.name : "none") + (image.enabled ? " enabled" : " not enabled");
        }
        if (button)
        {
            state += ", interactable " + button.interactable;
        }
        if (audio)
        {
            state += ", volume " + audio.volume + (audio.enabled ? " enabled" : " not enabled");
        }
        return state;
    }

    static void Menu()
    {
        GameObject music = Make("MusicManager", null);
        AudioSource song = music.AddComponent<AudioSource>();
        // AddComponent runs Awake before it returns, so the check below already sees whether this
        // copy survived its Awake.
        MusicManager musicManager = music.AddComponent<MusicManager>();
        // On a return to the menu this copy destroys itself in Awake, and the first one plays on.
        if (musicManager)
        {
            // Only a live copy gets songs[0] to songs[2] and starts songs[0], so that song is
            // played once per run however often the menu loads.
            musicManager.songs = Placeholders<AudioClip>("songs", 3);
            song.clip = musicManager.songs[0];
            song.Play();
        }
        // Built anew on each scene load, in both scenes.
        Managers();
        Make("CrossPromotion", null).AddComponent<CrossPromotion>();
        PopUpManager popups = Make("PopupCanvas", null).AddComponent<PopUpManager>();
        // Made hidden under the popup canvas; while the scene loads SetActive logs nothing, so no
        // "QuitPopup hidden" line appears.
        popups.QuitPopup = Make("QuitPopup", popups.gameObject, false);
        MAINMenuScript menu = Make("MAINMenuScript", null).AddComponent<MAINMenuScript>();
        // Each handler is bound to this scene's MAINMenuScript instance.
        Clickable("Play_BTN", null, menu.Play_BTN);
        Clickable("Privacy_Policy", null, menu.Privacy_Policy);
        Clickable("Rate", null, menu.Rate);
        Clickable("More", null, menu.More);
    }

    /// <summary>
    /// What both scenes hold: the sounds and the ad stand-in.
    /// </summary>
    static void Managers()
    {
        GameObject sound = Make("SoundManager", null);
        // The AudioSource must exist before any SoundManager call, which looks it up each time.
        sound.AddComponent<AudioSource>();
        // Each public AudioClip field gets a clip named after the field, so button() logs "sound
        // buttonSound played".
        Wire(sound.AddComponent<SoundManager>(), typeof(AudioClip), 1);
        Make("AdsInappManager", null).AddComponent<AdsInappManager>();
    }

    static void Game()
    {
        Managers();
        MainGameScript main = Make("mainGAMEmanager", null).AddComponent<MainGameScript>();
        main.loding_MAin = Make("loding_MAin", null);
        main.more_BTNBOX = Make("more_BTNBOX", null);
        Clickable("More", main.more_BTNBOX, main.More);
        // Objects made hidden during loading log nothing; every "shown" or "hidden" line comes
        // later from the scripts.
        main.MAIN_Donut = Make("MAIN_Donut", null, false);
        main.MAIN_Donut.AddComponent<Animation>();
        main.BTNBOX = Make("BTNBOX", null, false);
        Clickable("Pause_BTN", main.BTNBOX, main.Pause_BTN);
        main.Music_BTNBOX = Clickable("Music_BTNBOX", main.BTNBOX, main.Music_BTN).gameObject;
        main.Music = Placeholders<Sprite>("Music", 2);
        // Starts on Music[1]; the tests expect Music[0] once the music is turned off.
        main.Music_BTNBOX.AddComponent<Image>().sprite = main.Music[1];
        main.MAIN_FRY = Make("MAIN_FRY", null, false);
        main.MAIN_FRY.AddComponent<Animation>();
        main.Garnish = Make("Garnish", null, false);
        main.EatUP = Make("EatUP", null, false);
        main.FADE = Make("FADE", null, false);
        main.Pause_panel = Make("Pause_panel", null, false);
        Clickable("Resume_BTN", main.Pause_panel, main.Resume_BTN);
        Clickable("Menu_BTN", main.Pause_panel, main.Menu_BTN);
        main.REPLY_BTNbox = Make("REPLY_BTNbox", null, false);
        Clickable("Replay_BTN", main.REPLY_BTNbox, main.Replay_BTN);
        Clickable("HOME", main.REPLY_BTNbox, main.HOME);
        main.HAND = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            main.HAND[i] = Make("HAND[" + i + "]", null, false);
            main.HAND[i].AddComponent<Animation>();
        }
        main.Donut_shaps = Placeholders<Sprite>("Donut_shaps", 3);

        ONcolliderChkScript bowl = Touchable("bowl", main.MAIN_Donut, "bowl").AddComponent<ONcolliderChkScript>();
        bowl.MAIN_Donut = main.MAIN_Donut;
        bowl.HAND = main.HAND;
        // Only Wheat starts with a drag handler; sugar, plate_Rack and Egg have none here, so
        // Engine.Drag leaves them in place, and the tests show them taking drags only in turn.
        Touchable("Wheat", main.MAIN_Donut, "Wheat ").AddComponent<DragingScript>();
        bowl.sugar = Touchable("sugar", main.MAIN_Donut, "sugar");
        bowl.plate_Rack = Touchable("plate_Rack", main.MAIN_Donut, "plate");
        bowl.Egg = Touchable("Egg", main.MAIN_Donut, "Egg");
        bowl.Bowl_EGG = Make("Bowl_EGG", main.MAIN_Donut, false);
        Button firstMachine = Clickable("FIRSTmachine", main.MAIN_Donut, main.machnine1_BTN);
        // Clicks are ignored until a script sets interactable again.
        firstMachine.interactable = false;
        bowl.FIRSTmachine = firstMachine.gameObject;
        Clickable("machnine2_BTN", main.MAIN_Donut, main.machnine2_BTN);
        for (int i = 0; i < 3; i++)
        {
            // A fresh copy for each lambda; capturing i would leave all three calling
            // SHAP1_btn(3), its value after the loop.
            int shape = i;
            Clickable("SHAP1_btn(" + i + ")", main.MAIN_Donut, () => main.SHAP1_btn(shape));
        }
        main.TrayOF1stSeen = Make("TrayOF1stSeen", main.MAIN_Donut);
        for (int i = 0; i < 4; i++)
        {
            // The tray donuts can be dragged onto the TraySlot places made below.
            Donut("TrayOF1stSeen/" + i, main.TrayOF1stSeen).AddComponent<DragingScript>();
        }
        Slots("TraySlot", main.MAIN_Donut, main.HAND);

        // main.STOVEBTN keeps the Button itself, so the scripts can change its interactable.
        main.STOVEBTN = Clickable("STOVEBTN", main.MAIN_FRY, main.STOVE_BTN);
        main.PAN = Make("PAN", main.MAIN_FRY);
        for (int i = 0; i < 2; i++)
        {
            // The two pan images start disabled.
            Make("PAN/" + i, main.PAN).AddComponent<Image>().enabled = false;
        }
        main.fire = Make("fire", main.MAIN_FRY, false);
        main.Bubbles = Make("Bubbles", main.MAIN_FRY, false);
        main.TRAY_FRT_child = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The frying donuts get no drag handler here, and they look hidden while MAIN_FRY is
            // hidden.
            main.TRAY_FRT_child[i] = Donut("TRAY_FRT_child[" + i + "]", main.MAIN_FRY);
        }
        Slots("PanSlot", main.MAIN_FRY, main.HAND);

        // A draggable collider: dropping it on a PLATE, tagged DonutsPos1 to DonutsPos4, brings a
        // contact with that plate.
        GameObject garnishObject = Touchable("GarnishScript", main.Garnish, "Untagged");
        garnishObject.AddComponent<DragingScript>();
        GarnishScript garnish = garnishObject.AddComponent<GarnishScript>();
        garnish.mainScript = main;
        // Every public Sprite[] field of GarnishScript gets three sprites, as Topping3[0] to
        // Topping3[2].
        Wire(garnish, typeof(Sprite[]), 3);
        garnish.PLATE = Plates("PLATE", main.Garnish, true);
        garnish.eatPlate = Plates("eatPlate", main.EatUP, false);
        garnish.panelBAR = new[] { Make("panelBAR[0]", main.Garnish), Make("panelBAR[1]", main.Garnish, false) };
        garnish.panel1 = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            int chk = i;
            // chk is copied for the same reason as shape above; each topping button also gets an
            // Image that the script can set.
            garnish.panel1[i] = Clickable("panel1[" + i + "]", garnish.panelBAR[0], () => garnish.Topping_BTN(chk)).gameObject.AddComponent<Image>();
            Clickable("Sprinkle_BTN(" + i + ")", garnish.panelBAR[1], () => garnish.Sprinkle_BTN(chk));
        }
        // The two tabs stand beside the bars, so that each stays reachable while the other bar shows.
        Clickable("PanelBAR_BTN(0)", main.Garnish, () => garnish.PanelBAR_BTN(0));
        garnish.CHuran = Clickable("CHuran", main.Garnish, () => garnish.PanelBAR_BTN(1));
        garnish.TapToEat = Clickable("TapToEat", main.Garnish, main.EatUpEat_btn).gameObject;
        // Hidden at once; this happens while loading, so no line is logged.
        garnish.TapToEat.SetActive(false);
    }

    static GameObject Make(string name, GameObject parent, bool shown = true)
    {
        GameObject g = new GameObject(name);
        if (parent)
        {
            // A null parent leaves the object at the root, where a scene load destroys it unless
            // it is kept.
            g.transform.SetParent(parent.transform);
        }
        // New objects are already active, so only false changes anything here.
        g.SetActive(shown);
        return g;
    }

    static Button Clickable(string name, GameObject parent, Action handler)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        // Assigning replaces any earlier handler; a Button holds one.
        button.onClick = handler;
        return button;
    }

    static GameObject Touchable(string name, GameObject parent, string tag)
    {
        GameObject g = Make(name, parent);
        g.tag = tag;
        // Each Transform starts at a place of its own, so no contact happens until a drag moves
        // one object onto another.
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    static GameObject Donut(string name, GameObject parent)
    {
        GameObject donut = Touchable(name, parent, "DonutsRound");
        // The Image lets a script give the donut its shape sprite.
        donut.AddComponent<Image>();
        return donut;
    }

    /// <summary>
    /// The four places that take one donut each, tagged DonutsPos1 to DonutsPos4.
    /// </summary>
    static void Slots(string name, GameObject parent, GameObject[] hand)
    {
        for (int i = 1; i <= 4; i++)
        {
            GameObject slot = Make(name + i, parent);
            // For example TraySlot3 gets the tag DonutsPos3.
            slot.tag = "DonutsPos" + i;
            slot.AddComponent<ONcolliderChkScript>().HAND = hand;
            // Touch checks any Collider2D, so a circle counts the same as a box.
            slot.AddComponent<CircleCollider2D>();
            slot.AddComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Four plates whose children are 0 the donut, 1 the topping, 2 and 3 the sprinkles. At first only
    /// the donut shows.
    /// </summary>
    static GameObject[] Plates(string name, GameObject parent, bool decorated)
    {
        GameObject[] plates = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // A decorated plate is a touchable tagged by its position, PLATE[2] as DonutsPos3;
            // eatPlate plates have no collider and keep Untagged.
            plates[i] = decorated ? Touchable(name + "[" + i + "]", parent, "DonutsPos" + (i + 1)) : Make(name + "[" + i + "]", parent);
            for (int j = 0; j < 4; j++)
            {
                GameObject layer = Make(plates[i].name + "/" + j, plates[i]);
                // Only layer 0, the donut, starts enabled.
                layer.AddComponent<Image>().enabled = j == 0;
                if (decorated && j > 0)
                {
                    // Only the decorated layers above the donut get an Animation, so only they log
                    // "animation played".
                    layer.AddComponent<Animation>();
                }
            }
        }
        return plates;
    }

    /// <summary>
    /// Blank art or sound, each named after its field and index.
    /// </summary>
    static T[] Placeholders<T>(string field, int count) where T : UnityEngine.Object, new()
    {
        // Placeholders<Sprite>("Music", 2) gives sprites named Music[0] and Music[1].
        return Enumerable.Range(0, count).Select(i => new T { name = field + "[" + i + "]" }).ToArray();
    }

    /// <summary>
    /// Wires every public field of that type with placeholders named after it: a single one, or an array.
    /// </summary>
    static void Wire(MonoBehaviour script, Type type, int count)
    {
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == type))
        {
            // The array branch always makes Sprites and the other always an AudioClip, so only
            // Sprite[] and AudioClip fields are wired correctly.
            field.SetValue(script, type.IsArray ? Placeholders<Sprite>(field.Name, count) : new AudioClip { name = field.Name });
        }
    }
}
