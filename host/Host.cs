// The host program: it plays the Unity player's part for the engine stand-in in stubs/ (it is not
// Unity). It builds in code what the two scenes hold, starts in scene 0, runs a frame for each key or
// button typed, and prints the screen as text after each line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the Unity player in a console. It builds each scene's objects, components and
/// button wiring in code, sends Start once after a load and Update once per frame to the scripted
/// objects, and prints the visible texts, the buttons and a three-by-three room view. Main reads
/// one word per line. Type turns a key word into a press frame and a release frame, and a button
/// word into a click followed by a frame. A scene change that a script asks for through Application
/// is carried out by Frame only after every Update of that frame, by calling Load, which empties
/// the per-scene lists and the static Instantiated list before building the next scene.
/// </summary>
public class Host
{
    /// <summary>
    /// The index of each name is the level number: Load builds the tutorial for 0 and the dungeon
    /// for anything else, and Application.LoadLevel(string) looks names up here.
    /// </summary>
    static readonly string[] Levels = { "Tutorial", "RPSWumpus" };
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        { "escape", KeyCode.Escape }, { "space", KeyCode.Space }, { "shift", KeyCode.LeftShift },
        { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
    };

    class SceneButton
    {
        public string Word;
        public GameObject Object;
        public Text Caption;
        public Action Click;
    }

    readonly List<GameObject> scripted = new List<GameObject>();
    /// <summary>
    /// Each text with the heading printed before it; Screen keeps this order, so the first text
    /// added is the screen's first line.
    /// </summary>
    readonly List<KeyValuePair<string, Text>> texts = new List<KeyValuePair<string, Text>>();
    readonly List<SceneButton> buttons = new List<SceneButton>();

    /// <summary>The game script of scene 1, while that scene is loaded.</summary>
    public RPSWumpus Game;

    public Host()
    {
        Application.levels = Levels;
        Application.quitting = false;
    }

    public bool Quitting
    {
        get { return Application.quitting; }
    }

    public static void Main()
    {
        Host host = new Host();
        host.Load(0);
        Console.WriteLine(host.Screen());
        string line;
        while (!host.Quitting && (line = Console.ReadLine()) != null)
        {
            if (!host.Type(line.Trim().ToLowerInvariant()))
            {
                // An unknown word runs no frame; the help lists every button word of the scene,
                // shown or not.
                Console.WriteLine("Type a key (" + string.Join(", ", Keys.Keys) + ") or a button (" +
                    string.Join(", ", host.buttons.Select(b => b.Word)) + ").");
            }
            else if (!host.Quitting)
            {
                Console.WriteLine(host.Screen());
            }
        }
    }

    public void Load(int level)
    {
        // Cleared first so the request that led here is not carried out again at the end of a
        // later frame.
        Application.levelToLoad = -1;
        Application.loadedLevel = level;
        GameObject.Instantiated.Clear();
        scripted.Clear();
        texts.Clear();
        buttons.Clear();
        Game = null;
        Camera.main = new Camera { aspect = 16f / 9f };
        if (level == 0)
        {
            BuildTutorial();
        }
        else
        {
            BuildDungeon();
        }
        // Start goes out only once the whole scene is built, so scripts find every field the
        // builder set; Run keeps one failing Start from stopping the rest.
        foreach (GameObject script in scripted)
        {
            Run(() => script.SendMessage("Start"));
        }
    }

    void BuildTutorial()
    {
        GameObject tutorialObject = new GameObject("Tutorial");
        TutorialScript tutorial = tutorialObject.AddComponent<TutorialScript>();
        scripted.Add(tutorialObject);
        tutorial.message = AddText("", null);
        AddButton("next", null, tutorial.nextPage);
        AddButton("skip", null, tutorial.skip);
    }

    void BuildDungeon()
    {
        GameObject gameObject = new GameObject("RPSWumpus");
        Game = gameObject.AddComponent<RPSWumpus>();
        scripted.Add(gameObject);
        RPSWumpus game = Game;
        game.BoardSize_X = 10;
        game.BoardSize_Y = 10;
        game.RandomRoomColours = new Color32[]
        {
            new Color32(0x3b, 0x2f, 0x2a, 0xff), new Color32(0x2c, 0x33, 0x2b, 0xff),
            new Color32(0x2a, 0x2d, 0x3c, 0xff), new Color32(0x3a, 0x33, 0x40, 0xff),
        };
        // Slot reads this MeshRenderer's material for colour and tile; each clone gets its own
        // copy of the material.
        game.RoomPrefab = new GameObject("Room");
        game.RoomPrefab.AddComponent<MeshRenderer>();
        game.ShadowPrefab = SpritePrefab("Shadow");
        game.WeaponPrefab = SpritePrefab("Weapon");
        game.WarningPrefab = SpritePrefab("Warning");
        game.ShadowSprites = Enumerable.Range(0, 17).Select(i => new Sprite { name = "shadow" + i }).ToArray();
        game.WeaponSprites = new[] { "Sword", "Bow", "Flaming Torch" }.Select(n => new Sprite { name = n }).ToArray();
        game.WarningSprites = new[] { "safe", "danger" }.Select(n => new Sprite { name = n }).ToArray();

        game.MessageText = AddText("", null);
        game.MainMenu = new GameObject("MainMenu");
        // The MENU heading marks the menu message line; it and the three buttons below are
        // children of MainMenu, so they show only while that object is active.
        game.MainMenuMessageText = AddText("MENU ", game.MainMenu).gameObject;
        AddButton("new", game.MainMenu, game.NewGame);
        AddButton("quit", game.MainMenu, game.QuitGame);
        AddButton("resume", game.MainMenu, game.HideMenu);
        AddButton("menu", null, () => game.ShowMenu(string.Empty));

        game.SwapWeaponButton = AddButton("swap", null, game.SwapWeapons);
        // Caption must come after AddButton for the same object, since it looks the button up in
        // the list.
        game.SwapWeaponText = Caption(game.SwapWeaponButton).gameObject;

        GameObject dPad = new GameObject("DPad");
        // The pad starts hidden and the four direction buttons are its children, so they show and
        // can be clicked only while the pad is active; element 0 of VirtualDPad is the pad itself.
        dPad.SetActive(false);
        game.VirtualDPad = new[] { dPad,
            AddButton("n", dPad, () => game.MovePlayer("N")), AddButton("e", dPad, () => game.MovePlayer("E")),
            AddButton("s", dPad, () => game.MovePlayer("S")), AddButton("w", dPad, () => game.MovePlayer("W")) };

        game.SneakControl = new GameObject("SneakSlider").AddComponent<Slider>();
        GameObject toggle = AddButton("toggle", null, game.ToggleAttack);
        game.SneakControlButton = toggle.GetComponent<Button>();
        game.SneakControlText = Caption(toggle);
        game.SneakControlText.text = "Sneak";
    }

    static GameObject SpritePrefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<SpriteRenderer>();
        return prefab;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent == null ? null : parent.transform;
        return child;
    }

    Text AddText(string heading, GameObject parent)
    {
        Text text = Child("Text", parent).AddComponent<Text>();
        texts.Add(new KeyValuePair<string, Text>(heading, text));
        return text;
    }

    GameObject AddButton(string word, GameObject parent, Action click)
    {
        GameObject button = Child(word, parent);
        button.AddComponent<Button>();
        buttons.Add(new SceneButton { Word = word, Object = button, Click = click });
        return button;
    }

    Text Caption(GameObject button)
    {
        Text caption = Child("Text", button).AddComponent<Text>();
        buttons.Single(b => b.Object == button).Caption = caption;
        return caption;
    }

    /// <summary>A key word presses the key in one frame and lets it go in the next; a button word
    /// clicks that button, if it shows and can be pressed, then runs a frame. False for other words.</summary>
    public bool Type(string word)
    {
        if (Keys.TryGetValue(word, out KeyCode key))
        {
            Frame(key, null);
            Frame(null, key);
            return true;
        }
        SceneButton button = buttons.FirstOrDefault(b => b.Word == word);
        if (button == null)
        {
            return false;
        }
        // A hidden or locked button is skipped with no frame run, yet the word still counts as
        // known, so Main prints the unchanged screen.
        if (button.Object.activeInHierarchy && button.Object.GetComponent<Button>().interactable)
        {
            Run(button.Click);
            Frame();
        }
        return true;
    }

    public void Frame(KeyCode? down = null, KeyCode? up = null)
    {
        if (down.HasValue) Input.Down.Add(down.Value);
        if (up.HasValue) Input.Up.Add(up.Value);
        foreach (GameObject script in scripted.ToArray())
        {
            Run(() => script.SendMessage("Update"));
        }
        Input.Down.Clear();
        Input.Up.Clear();
        // A level asked for during this frame loads only now, after all Updates, and not if a quit
        // was asked for too; the tutorial's last next reaches the dungeon this way.
        if (Application.levelToLoad >= 0 && !Quitting)
        {
            Load(Application.levelToLoad);
        }
    }

    /// <summary>As in Unity, an exception from a script goes to the log and the game goes on.</summary>
    static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            // SendMessage calls scripts by reflection, which wraps their exceptions in
            // TargetInvocationException, so the inner exception, the script's own, is logged.
            Console.Error.WriteLine(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
        }
    }

    public string Screen()
    {
        List<string> lines = texts.Where(t => t.Value.gameObject.activeInHierarchy).Select(t => t.Key + t.Value.text).ToList();
        // A caption goes in brackets, with ", locked" when the button can't be pressed, e.g.
        // toggle (Sneak, locked); entries are separated by two spaces.
        lines.Add("Buttons: " + string.Join("  ", buttons.Where(b => b.Object.activeInHierarchy).Select(b =>
            b.Word + (b.Caption == null ? "" : " (" + b.Caption.text + (b.Object.GetComponent<Button>().interactable ? "" : ", locked") + ")"))));
        if (GameObject.Instantiated.Count > 0)
        {
            // Rows run from y = 2 down to 0 so north prints at the top; padding each slot to 36
            // characters lines up the columns, and TrimEnd drops the last slot's padding.
            for (int y = 2; y >= 0; y--)
            {
                lines.Add(string.Join(" | ", Enumerable.Range(0, 3).Select(x => Slot(x, y).PadRight(36))).TrimEnd());
            }
        }
        return string.Join("\n", lines) + "\n";
    }

    /// <summary>The view slot at (x, y), y = 2 the top row: "dark", or its room colour and atlas tile,
    /// then the weapon and warning sprites drawn on it; the objects are found by their positions.</summary>
    public string Slot(int x, int y)
    {
        List<GameObject> here = GameObject.Instantiated.Where(o => o.activeInHierarchy
            && (int)Math.Round(o.transform.position.x) == x && (int)Math.Round(o.transform.position.y) == y).ToList();
        // First throws if no active room object lies at this slot, so every drawn slot needs a
        // room clone.
        Material room = here.Select(o => o.GetComponent<MeshRenderer>()).First(r => r != null).material;
        Color32 colour = room.color;
        string slot = "dark";
        // An all-black room colour means dark; otherwise e.g. colour 44,55,66 hex with offset
        // (0.5, 0.5) prints #445566 tile 0.5,0.5, the invariant culture keeping the dot.
        if (colour.r != 0 || colour.g != 0 || colour.b != 0)
        {
            Vector2 tile = room.GetTextureOffset("_MainTex");
            slot = string.Format(CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2} tile {3},{4}", colour.r, colour.g, colour.b, tile.x, tile.y);
        }
        // Shadows are left out; other sprites are listed from the highest z down, so the object
        // with larger z is named first.
        foreach (GameObject drawn in here.Where(o => !o.name.StartsWith("Shadow")).OrderByDescending(o => o.transform.position.z))
        {
            SpriteRenderer sprite = drawn.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.sprite != null)
            {
                slot += " " + sprite.sprite.name;
            }
        }
        return slot;
    }
}
