/*
 * Runs a grid-based dungeon game in a single Unity component. Start builds a random board of rooms
 * with two-way exits, monsters (hazards) and weapons, then draws a 3x3 window centred on the
 * player. Each frame Update reads keys and moves the player through an open exit, and every move
 * calls UpdateDisplay. UpdateDisplay redraws the window, resolves a fight or death in the new
 * room, may startle nearby monsters into moving, and warns about monsters one exit away. Hazard
 * and weapon types are list indices shared by rooms, the player, WeaknessID and the sprite arrays,
 * with -1 meaning none, and the SneakControl slider holds sneak (0) or attack (1) mode.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RPSWumpus : MonoBehaviour
{
    /// <summary>
    /// Rooms indexed [x, y]; y grows northward, since an N exit leads to y + 1. SetupBoard fills it
    /// before anything reads it.
    /// </summary>
    public Room[,] Board;
    /// <summary>
    /// Palette from which SetupBoard gives each room a random background colour; it must hold at
    /// least one entry.
    /// </summary>
    public Color32[] RandomRoomColours;
    /// <summary>
    /// Board dimensions set in the Inspector; valid coordinates run from 0 to size - 1 on each
    /// axis.
    /// </summary>
    public int BoardSize_X;
    public int BoardSize_Y;
    /// <summary>
    /// Current and previous position plus the held weapon index (-1 when unarmed); Start replaces
    /// it with a fresh instance.
    /// </summary>
    public PlayerInfo Player;

    public GameObject RoomPrefab;
    public GameObject ShadowPrefab;
    /// <summary>
    /// SetupDisplay and UpdateDisplay index this up to 16, so it needs at least 17 entries.
    /// </summary>
    public Sprite[] ShadowSprites;
    public GameObject WeaponPrefab;
    /// <summary>
    /// Indexed by weapon type, in the same order as WeaponTypes.
    /// </summary>
    public Sprite[] WeaponSprites;
    public GameObject WarningPrefab;
    /// <summary>
    /// Index 0 is shown when every adjacent monster matches the held weapon, index 1 when any
    /// adjacent monster does not.
    /// </summary>
    public Sprite[] WarningSprites;

    /// <summary>
    /// 3x3 views centred on the player: view cell [1, 1] is the player's room, and cell [i, j]
    /// shows board room (Pos_X + i - 1, Pos_Y + j - 1).
    /// </summary>
    protected GameObject[,] DisplayObjects;
    protected GameObject[,] ShadowObjects;
    protected GameObject[,] WeaponObjects;
    /// <summary>
    /// Four markers ordered E, W, N, S, matching the TempX/TempY arrays in UpdateDisplay.
    /// </summary>
    protected GameObject[] WarningObjects;

    public Text MessageText;

    /// <summary>
    /// Indexed by a room's hazardType; the order is set in LoadHazardTypes.
    /// </summary>
    protected List<Hazard> HazardTypes;
    /// <summary>
    /// Indexed by weaponType, Player.Weapon and Hazard.WeaknessID alike.
    /// </summary>
    protected List<Weapon> WeaponTypes;

    public GameObject MainMenu;
    public GameObject MainMenuMessageText;
    public GameObject SwapWeaponButton;
    public GameObject SwapWeaponText;
    [Tooltip("5 Items: Panel then N E S W")]
    public GameObject[] VirtualDPad;
    /// <summary>
    /// Holds 0 for sneak and 1 for attack; ToggleAttack keeps its label in step.
    /// </summary>
    public Slider SneakControl;
    public Button SneakControlButton;
    public Text SneakControlText;

    void Start()
    {
        Player = new PlayerInfo();
        HideMenu();
        // Both type lists must exist before SetupBoard, which indexes them when scattering hazards
        // and weapons.
        LoadHazardTypes();
        LoadWeapons();
        SetupBoard();
        // The display objects must exist before UpdateDisplay writes into them.
        SetupDisplay();
        UpdateDisplay();
        UpdateDPad();
        UpdateWeaponSwapText();
        DisableSneakControl();
        // Replaces the text UpdateDisplay just wrote; CountEnemies also opens the win menu if no
        // monster survived board setup.
        MessageText.text = "Welcome to the Dungeons of Doom\n\n" +
            "There are " + CountEnemies().ToString() + " monsters in this Dungeon";

        VirtualDPad[0].SetActive(true);
    }

    /// <summary>
    /// Polls input once per frame. Escape toggles the menu, Space swaps weapons, either Shift
    /// toggles attack mode, and any key press or touch goes to MovePlayer. Keys other than the
    /// arrows give an empty direction, which MovePlayer ignores, so Space or Shift also reach it
    /// harmlessly.
    /// </summary>
    void Update()
    {
        // Respond to keys
        if (Input.GetKeyUp(KeyCode.Escape) && !MainMenu.activeInHierarchy)
        {
            ShowMenu(string.Empty);
        }
        else if (Input.GetKeyUp(KeyCode.Escape) && MainMenu.activeInHierarchy)
        {
            HideMenu();
        }

        if (Input.GetKeyUp(KeyCode.Space))
        {
            SwapWeapons();
        }

        if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
        {
            ToggleAttack();
        }

        // Touches reach MovePlayer too, but GetInputDirection reads only arrow keys, so a touch
        // alone yields an empty direction.
        if ((Input.anyKeyDown) || (Input.touchCount > 0))
        {
            // We assume the all key and touch input will be to move
            MovePlayer(GetInputDirection());
        }

		// Keeps the orthographic half-width at 1.6 units in portrait and the half-height at no
		// less than 1.6 otherwise. At aspect 16/9, VFOV is 0.9 and is clamped to 1.6; at aspect
		// 0.5, VFOV is 3.2, so the half-width is 3.2 * 0.5 = 1.6.
		float HFOV = 1.6f;
		float VFOV = HFOV / Camera.main.aspect;
		if(VFOV < HFOV)
		{
			VFOV = HFOV;
		}
		
		// Assigns only when the value has changed.
		if(Camera.main.orthographicSize != VFOV)
		{
			Camera.main.orthographicSize = VFOV;
		}
    }

    // Button Events
    public void NewGame()
    {
        // Load a new instance of the scene we're on
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Opens the main menu with a message; used for win, death and the Escape key, which passes an
    /// empty message.
    /// </summary>
    public void ShowMenu(string Message)
    {
        MainMenuMessageText.GetComponent<Text>().text = Message;
        MainMenu.SetActive(true);
    }

    public void HideMenu()
    {
        if (MainMenu != null)
        {
            MainMenu.SetActive(false);
        }
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// While the button is interactable, flips between sneak (0) and attack (1); (value + 1) % 2
    /// maps 0 to 1 and 1 to 0. While the button is disabled it forces sneak instead, so attack mode
    /// cannot be entered while the control is locked.
    /// </summary>
    public void ToggleAttack()
    {
        if (SneakControlButton.interactable)
        {
            SneakControl.value = (SneakControl.value + 1) % 2;
            if (SneakControl.value == 1)
            {
                SneakControlText.text = "Attack";
            }
            else
            {
                SneakControlText.text = "Sneak";
            }
        }
        else
        {
            SneakControl.value = 0;
            SneakControlText.text = "Sneak";
        }
    }

    /// <summary>
    /// Toggles only on a mismatch, so value and label stay paired. Asking for attack while the
    /// button is disabled ends in sneak, because ToggleAttack then forces 0.
    /// </summary>
    public void SetAttack(bool attack)
    {
        float value = attack ? 1 : 0;
        if (SneakControl.value != value)
        {
            ToggleAttack();
        }
    }

    public void DisableSneakControl()
    {
        SetAttack(false);
        SneakControlButton.interactable = false;
    }

    public void EnableSneakControl()
    {
        SneakControlButton.interactable = true;
    }

    /// <summary>
    /// Exchanges the player's weapon with the one lying in the current room; either side may be -1
    /// for none. The message is then rebuilt from the held weapon's hint and any weapon left on the
    /// floor, and attack mode is unlocked only while a weapon is held.
    /// </summary>
    public void SwapWeapons()
    {
        int temp = Board[Player.Pos_X,Player.Pos_Y].weaponType;
        Board[Player.Pos_X, Player.Pos_Y].weaponType = Player.Weapon;
        Player.Weapon = temp;
        // When something changed hands, redraws so the floor sprite updates, then discards the
        // coordinates and warnings text UpdateDisplay wrote.
        if (Player.Weapon != -1 || Board[Player.Pos_X, Player.Pos_Y].weaponType != -1)
        {
            UpdateDisplay();
            MessageText.text = string.Empty;
        }
        // If both sides were -1, none of these branches run and the old message stays on screen.
        if (Player.Weapon != -1)
        {
            MessageText.text = WeaponTypes[Player.Weapon].Hint;
        }
        if (Board[Player.Pos_X, Player.Pos_Y].weaponType != -1)
        {
            MessageText.text += "\nThere is a " + WeaponTypes[Board[Player.Pos_X, Player.Pos_Y].weaponType].Name + " here.";
        }
        UpdateWeaponSwapText();
        if(Player.Weapon > -1)
        {
            EnableSneakControl();
        }
        else
        {
            DisableSneakControl();
        }
    }

    /// <summary>
    /// Counts rooms whose hazardType is not -1. As a side effect it opens the win menu when the
    /// count is zero, so calling it after a kill can end the game.
    /// </summary>
    public int CountEnemies()
    {
        int EnemyCount = 0;
        for (int TempY = 0; TempY < BoardSize_Y; TempY++)
        {
            for (int TempX = 0; TempX < BoardSize_X; TempX++)
            {
                if (Board[TempX, TempY].hazardType != -1)
                {
                    EnemyCount++;
                }
            }
        }

        if (EnemyCount == 0)
        {
            ShowMenu("You're WINNER!");
        }

        return EnemyCount;
    }

    private void SetupBoard()
    {
        Board = new Room[BoardSize_X, BoardSize_Y];

        for (int TempY = 0; TempY < BoardSize_Y; TempY++)
        {
            for (int TempX = 0; TempX < BoardSize_X; TempX++)
            {
                Board[TempX, TempY] = new Room();
                Board[TempX, TempY].bgColour = RandomRoomColours[Random.Range(0, RandomRoomColours.Length)];
                Board[TempX, TempY].explored = false;
                Board[TempX, TempY].exits = getAllExits(TempX, TempY);
                Board[TempX, TempY].Pos_X = TempX;
                Board[TempX, TempY].Pos_Y = TempY;
            }
        }

        // Random.Range with int arguments excludes the maximum, so the start lies in 0..BoardSize
        // - 2 on each axis; on a 5-wide board x is 0 to 3 and never on the east edge.
        Player.Pos_X = Random.Range(0, BoardSize_X - 1);
        Player.Pos_Y = Random.Range(0, BoardSize_Y - 1);
        // The last position starts equal to the current one, so the first warning pass excludes no
        // direction.
        Player.LastX = Player.Pos_X;
        Player.LastY = Player.Pos_Y;
        Debug.LogWarning(string.Format("Starting Player at {0},{1}", Player.Pos_X, Player.Pos_Y));
        Board[Player.Pos_X, Player.Pos_Y].explored = true;

        // Makes floor(cells * 0.8) removal attempts, and each may refuse, so fewer passages are
        // cut; a 5x5 board makes 20 attempts.
        for (int TempDoorwayCount = 0; TempDoorwayCount < (int)(BoardSize_X * BoardSize_Y * 0.8); TempDoorwayCount++)
        {
            RemoveRandomExit();
        }

        // Scatter "Hazards"
        for (int TempHazardScatter = 0; TempHazardScatter < (int)(BoardSize_X * BoardSize_Y * 0.15); TempHazardScatter++)
        {
            // Makes floor(cells * 0.15) attempts, 3 on a 5x5 board. A later pick can land on a
            // used room or clear an earlier hazard, so the final count can be lower.
            int HazardPos_X = Random.Range(0, BoardSize_X);
            int HazardPos_Y = Random.Range(0, BoardSize_Y);
            int HazardType = Random.Range(0, HazardTypes.Count);
            Debug.LogFormat("Placing a {0} at {1},{2} but this might get removed later", HazardTypes[HazardType].Name, HazardPos_X, HazardPos_Y);

            // remove the hazard if it's in a room with an or next to another hazard
            HashSet<Room> NearbyRooms = new HashSet<Room>();
            // Collects every room reachable through one or two exits, so distance is measured
            // along open passages rather than on the grid; the hazard's own room is left out of
            // the set.
            foreach (Room Next in Neighbours(HazardPos_X, HazardPos_Y))
            {
                NearbyRooms.Add(Next);
                foreach (Room Next2 in Neighbours(Next))
                {
                    if (Next2 != Board[HazardPos_X, HazardPos_Y])
                    {
                        NearbyRooms.Add(Next2);
                    }
                }
            }
            foreach (Room TestRoom in NearbyRooms)
            {
                Debug.LogFormat("...checking {0},{1}: Contains: {2}", TestRoom.Pos_X, 
                    TestRoom.Pos_Y, 
                    (TestRoom.hazardType != -1) ? HazardTypes[TestRoom.hazardType].Name : "Nothing");
                if(TestRoom.hazardType != -1)
                {
                    Debug.LogWarningFormat("Removing {0} at {1},{2} because it is too close to {3},{4}", HazardTypes[TestRoom.hazardType].Name,
                        TestRoom.Pos_X, TestRoom.Pos_Y, HazardPos_X, HazardPos_Y);
                }
                // Clears every nearby room, so when two hazards are too close the newer one
                // survives.
                TestRoom.hazardType = -1;
            }

            // Overwrites any hazard already in this room.
            Board[HazardPos_X, HazardPos_Y].hazardType = HazardType;
        }

        // Scatter Weapons
        for (int TempWeaponScatter = 0; TempWeaponScatter < (int)(BoardSize_X * BoardSize_Y * 0.1); TempWeaponScatter++)
        {
            // Places floor(cells * 0.1) weapons, 2 on a 5x5 board. Repeated positions overwrite,
            // and weapons do not avoid the start room or hazards.
            int WeaponPos_X = Random.Range(0, BoardSize_X);
            int WeaponPos_Y = Random.Range(0, BoardSize_Y);
            int WeaponType = Random.Range(0, WeaponTypes.Count);
            Debug.LogFormat("Placing a {0} at {1},{2}", WeaponTypes[WeaponType].Name, WeaponPos_X, WeaponPos_Y);
            Board[WeaponPos_X, WeaponPos_Y].weaponType = WeaponType;
        }

        // Wumpus can't be next to home or on the same square
        Board[Player.Pos_X, Player.Pos_Y].hazardType = -1;
        // Runs after all scattering, so the start room and every room one exit away end up without
        // a hazard.
        foreach (Room Neighbour in Neighbours(Player.Pos_X, Player.Pos_Y))
        {
            Neighbour.hazardType = -1;
        }
    }

    /// <summary>
    /// List order defines hazardType values: 0 Wumpus, 1 Orc, 2 Giant Rat. WeaknessID is the
    /// WeaponTypes index that defeats each: Bow (1) beats the Wumpus, Sword (0) the Orc and Flaming
    /// Torch (2) the rat, giving one counter per monster.
    /// </summary>
    private void LoadHazardTypes()
    {
        HazardTypes = new List<Hazard>();
        // Wumpus
        Hazard Wumpus = new Hazard();
        Wumpus.Name = "Wumpus";
        Wumpus.WarnMessage = "You smell a Wumpus!";
        Wumpus.KillMessage = "You have been eaten by a Wumpus!";
        Wumpus.MoveMessage = "You hear heavy footfalls";
        Wumpus.WeaknessID = 1;
        HazardTypes.Add(Wumpus);

        // Orc
        Hazard Orc = new Hazard();
        Orc.Name = "Orc";
        Orc.WarnMessage = "You hear Orcs!";
        Orc.KillMessage = "You have been killed by an Orc!";
        Orc.MoveMessage = "You hear footsteps";
        Orc.WeaknessID = 0;
        HazardTypes.Add(Orc);

        // Giant Rat
        Hazard Rat = new Hazard();
        Rat.Name = "Giant Rat";
        Rat.WarnMessage = "You smell a Rat!";
        Rat.KillMessage = "The Giant Rat kills you!";
        Rat.MoveMessage = "You hear skittering";
        Rat.WeaknessID = 2;
        HazardTypes.Add(Rat);
    }

    private void LoadWeapons()
    {
        Weapon Sword = new Weapon();
        Sword.Name = "Sword";
        Sword.Hint = "Good against Orcs";
        Weapon Bow = new Weapon();
        Bow.Name = "Bow";
        Bow.Hint = "For Wumpus Hunting";
        Weapon Torch = new Weapon();
        Torch.Name = "Flaming Torch";
        Torch.Hint = "Rats fear fire";
        // Add order fixes the indices 0 Sword, 1 Bow, 2 Flaming Torch, which WeaknessID values and
        // WeaponSprites rely on.
        WeaponTypes = new List<Weapon>();
        WeaponTypes.Add(Sword);
        WeaponTypes.Add(Bow);
        WeaponTypes.Add(Torch);
    }

    private void SetupDisplay()
    {
        // Builds a fixed 3x3 set of scene objects once; later moves recolour and re-sprite them
        // instead of moving them.
        DisplayObjects = new GameObject[3, 3];
        ShadowObjects = new GameObject[3, 3];
        WeaponObjects = new GameObject[3, 3];
        WarningObjects = new GameObject[4];
        for (int TempY = 0; TempY < 3; TempY++)
        {
            for (int TempX = 0; TempX < 3; TempX++)
            {
                // Room tiles sit at z 0, shadows at -1, weapons at -1.1 offset a quarter unit up
                // and left, and warnings at -1.2.
                DisplayObjects[TempX, TempY] = Instantiate(RoomPrefab, new Vector3(TempX, TempY, 0), Quaternion.identity);
                DisplayObjects[TempX, TempY].GetComponent<MeshRenderer>().material.color = Color.black;
                DisplayObjects[TempX, TempY].GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.black);
                ShadowObjects[TempX, TempY] = Instantiate(ShadowPrefab, new Vector3(TempX, TempY, -1), Quaternion.identity);
                WeaponObjects[TempX, TempY] = Instantiate(WeaponPrefab, new Vector3(TempX - 0.25f, TempY + 0.25f, -1.1f), Quaternion.identity);
            }
        }
        // Warning markers sit on the edges of the centre cell in the order E (2,1), W (0,1), N
        // (1,2), S (1,0), matching loop indices 0 to 3 in UpdateDisplay.
        WarningObjects[0] = Instantiate(WarningPrefab, new Vector3(2, 1, -1.2f), Quaternion.identity);
        WarningObjects[1] = Instantiate(WarningPrefab, new Vector3(0, 1, -1.2f), Quaternion.identity);
        WarningObjects[2] = Instantiate(WarningPrefab, new Vector3(1, 2, -1.2f), Quaternion.identity);
        WarningObjects[3] = Instantiate(WarningPrefab, new Vector3(1, 0, -1.2f), Quaternion.identity);

        // The edge and centre shadow sprites are fixed here; UpdateDisplay changes only the four
        // corner shadows.
        ShadowObjects[1, 0].GetComponent<SpriteRenderer>().sprite = ShadowSprites[11];
        ShadowObjects[1, 2].GetComponent<SpriteRenderer>().sprite = ShadowSprites[1];
        ShadowObjects[0, 1].GetComponent<SpriteRenderer>().sprite = ShadowSprites[5];
        ShadowObjects[2, 1].GetComponent<SpriteRenderer>().sprite = ShadowSprites[7];
        ShadowObjects[1, 1].GetComponent<SpriteRenderer>().sprite = ShadowSprites[6];
        HideMenu();
    }

    //Local
    public void MovePlayer(string dir)
    {
        // Map direction to exits list index, so we can check and fail with an unavailable exit
        // Also move player coords
        if (dir != string.Empty && Board[Player.Pos_X, Player.Pos_Y].exits.Contains(dir))
        {
            int TempX = Player.Pos_X;
            int TempY = Player.Pos_Y;
            // N raises y, S lowers it, E raises x and W lowers it, the same mapping Neighbours and
            // RemoveRandomExit use.
            switch (dir)
            {
                case "N":
                    TempY++;
                    break;
                case "S":
                    TempY--;
                    break;
                case "W":
                    TempX--;
                    break;
                case "E":
                    TempX++;
                    break;
                default:
                    break;
            }

            // Exit membership already limits moves, since exits come from getAllExits; this bounds
            // check is a second guard.
            if (IsCoOrdinateValid(TempX, TempY))
            {
                // Keeps the previous room so UpdateDisplay can hide the warning toward it and
                // include its neighbours when startling monsters.
                Player.LastX = Player.Pos_X;
                Player.LastY = Player.Pos_Y;
                Player.Pos_X = TempX;
                Player.Pos_Y = TempY;

                Board[TempX, TempY].explored = true;
                // Only a successful move redraws and runs the hazard check; an empty or blocked
                // direction leaves everything unchanged.
                UpdateDisplay();
            }
        }
    }

    /// <summary>
    /// Lists every in-bounds direction for a room, before any passages are removed, in the order N,
    /// S, E, W. A corner room (0, 0) gets N and E; an interior room gets all four.
    /// </summary>
    public List<string> getAllExits(int x, int y)
    {
        List<string> ExitList = new List<string>();

        // N
        if (y < (BoardSize_Y - 1))
        {
            ExitList.Add("N");
        }

        // S
        if (y > 0)
        {
            ExitList.Add("S");
        }

        // E
        if (x < (BoardSize_X - 1))
        {
            ExitList.Add("E");
        }

        // W
        if (x > 0)
        {
            ExitList.Add("W");
        }

        return ExitList;
    }

    public List<Room> Neighbours(Room room)
    {
        return Neighbours(room.Pos_X, room.Pos_Y);   
    }

    /// <summary>
    /// Returns the rooms reached through a room's open exits, not all grid neighbours; an
    /// out-of-bounds coordinate yields an empty list. It relies on exits pointing only inside the
    /// board, which getAllExits and paired removals keep true.
    /// </summary>
    public List<Room> Neighbours(int x, int y)
    {
        List<Room> NeighbourRooms = new List<Room>();
        if (!IsCoOrdinateValid(x, y))
        {
            return NeighbourRooms;
        }

        foreach (string dir in Board[x, y].exits)
        {
            int TempX = x;
            int TempY = y;
            switch (dir)
            {
                case "N":
                    TempY++;
                    break;
                case "S":
                    TempY--;
                    break;
                case "W":
                    TempX--;
                    break;
                case "E":
                    TempX++;
                    break;
                default:
                    break;
            }

            NeighbourRooms.Add(Board[TempX, TempY]);
        }

        return NeighbourRooms;
    }

    /// <summary>
    /// Tries to cut one passage at both ends and reports whether it did. Rooms with fewer exits are
    /// more protected, and a room down to one exit is never cut, so every room keeps at least one
    /// exit.
    /// </summary>
    public bool RemoveRandomExit()
    {
        // Because the maximum is excluded, rooms in the last column and row are never picked as
        // the starting end; they can only lose exits as the far end.
        int TempX = Random.Range(0, BoardSize_X - 1);
        int TempY = Random.Range(0, BoardSize_Y - 1);
        if (!IsCoOrdinateValid(TempX, TempY))
        {
            Debug.LogErrorFormat("RemoveRandomExit cannot remove from {0},{1}", TempX, TempY);
        }

        // stagger removal by number of exits.
        if (Board[TempX, TempY].exits.Count == 1)
        {
            return false;
        }
        // A 2-exit room proceeds 1 time in 10, a 3-exit room 1 in 2, and a 4-exit room always.
        if (Board[TempX, TempY].exits.Count == 2 && Random.Range(0, 10) != 0)
        {
            return false;
        }
        if (Board[TempX, TempY].exits.Count == 3 && Random.Range(0, 2) != 0)
        {
            return false;
        }

        // The index range excludes the last entry, so this room's last-listed exit is never chosen
        // here; with exits N, S, E, W, only N, S or E can be cut from this side.
        string DirectionOut = Board[TempX, TempY].exits[Random.Range(0, (Board[TempX, TempY].exits.Count - 1))];
        int OtherTempX = TempX;
        int OtherTempY = TempY;
        string DirectionIn = string.Empty;
        // Finds the room on the far side and the matching reverse direction.
        switch (DirectionOut)
        {
            case "N":
                OtherTempY++;
                DirectionIn = "S";
                break;
            case "S":
                OtherTempY--;
                DirectionIn = "N";
                break;
            case "W":
                OtherTempX--;
                DirectionIn = "E";
                break;
            case "E":
                DirectionIn = "W";
                OtherTempX++;
                break;
            default:
                break;
        }

        // stagger removal by number of exits.
        if (Board[OtherTempX, OtherTempY].exits.Count == 1)
        {
            return false;
        }
        // At the far end, a 2-exit room accepts 1 time in 10 (when the roll is 1), and 3 or 4
        // exits always accept. For example, a 4-exit room cutting E toward a 2-exit room succeeds
        // with chance 1/10.
        if (Board[OtherTempX, OtherTempY].exits.Count == 2 && Random.Range(0, 10) != 1)
        {
            return false;
        }

        // Remove both ends
        Board[TempX, TempY].exits.Remove(DirectionOut);
        Board[OtherTempX, OtherTempY].exits.Remove(DirectionIn);
        return true;
    }

    /// <summary>
    /// Redraws the 3x3 window around the player, then resolves the room just entered. A monster
    /// there is slain or kills the player, and an attack into an empty room startles nearby
    /// monsters. If the player lives, warnings and any weapon on the floor are reported. It is
    /// called after each move, after a weapon swap and once from Start, and callers may overwrite
    /// the message it builds.
    /// </summary>
    public void UpdateDisplay()
    {
        // Show rooms that we've explored
        List<Room> ShowRooms = Neighbours(Player.Pos_X, Player.Pos_Y);
        ShowRooms.Add(Board[Player.Pos_X, Player.Pos_Y]);
        // Keeps only explored rooms among the current room and those one exit away.
        ShowRooms.RemoveAll(delegate (Room i) { return i.explored == false; });

        // Expand the rooms to show for each expanded explored room, adjacent to our current position
        // We're excluding diagonals with this route
        for (int TempCount = -1; TempCount <= 1; TempCount++)
        {
            if (TempCount == 0)
            {
                continue;
            }
            // For each grid-adjacent room that survived the filter, adds its exit neighbours, even
            // unexplored ones; the drawing loop re-checks explored, so those stay dark. Corner
            // cells of the window become visible this way when they open onto a shown straight
            // neighbour.
            if (IsCoOrdinateValid((Player.Pos_X + TempCount), Player.Pos_Y) &&
                (ShowRooms.Contains(Board[Player.Pos_X + TempCount, Player.Pos_Y]))
                )
            {
                ShowRooms.AddRange(Neighbours(Player.Pos_X + TempCount, Player.Pos_Y));
            }
            if (IsCoOrdinateValid(Player.Pos_X, (Player.Pos_Y + TempCount)) &&
                (ShowRooms.Contains(Board[Player.Pos_X, (Player.Pos_Y + TempCount)]))
                )
            {
                ShowRooms.AddRange(Neighbours(Player.Pos_X, Player.Pos_Y + TempCount));
            }
        }
        List<string>[,] DisplayExits = new List<string>[3, 3];
        for (int TempX = 0; TempX < 3; TempX++)
        {
            for (int TempY = 0; TempY < 3; TempY++)
            {
                // Maps a view cell to a board room: view (0, 0) is one step west and south of the
                // player, and view (1, 1) is the player.
                int xCoOrd = (Player.Pos_X) + (TempX - 1);
                int yCoOrd = (Player.Pos_Y) + (TempY - 1);

                Color TempColor = Color.black;
                MeshRenderer TempRenderer = DisplayObjects[TempX, TempY].GetComponent<MeshRenderer>();
                // A cell is drawn only if it is on the board, explored and collected above.
                // Otherwise it stays black with no weapon and null exits, which the corner shadow
                // checks treat as closed.
                if (IsCoOrdinateValid(xCoOrd, yCoOrd) && Board[xCoOrd, yCoOrd].explored && (ShowRooms.Contains(Board[xCoOrd, yCoOrd])))
                {
                    // Store the exits for drawing the shadows
                    DisplayExits[TempX, TempY] = Board[xCoOrd, yCoOrd].exits;

                    TempColor = Board[xCoOrd, yCoOrd].bgColour;
                    // Send these explored exits to the atlas
                    TempRenderer.material.SetTextureOffset("_MainTex", AtlasLookup(Board[xCoOrd, yCoOrd].exits));

                    // Draw weapon on display
                    if (Board[xCoOrd, yCoOrd].weaponType != -1)
                    {
                        WeaponObjects[TempX, TempY].GetComponent<SpriteRenderer>().sprite = WeaponSprites[Board[xCoOrd, yCoOrd].weaponType];
                    }
                    else
                    {
                        WeaponObjects[TempX, TempY].GetComponent<SpriteRenderer>().sprite = null;
                    }
                }
                else
                {
                    DisplayExits[TempX, TempY] = null;
                    WeaponObjects[TempX, TempY].GetComponent<SpriteRenderer>().sprite = null;
                }

                TempRenderer.material.color = TempColor;
                TempRenderer.material.SetColor("_EmissionColor", TempColor);
            }
        }
        // Resets the message to the player's coordinates; everything below appends to it.
        MessageText.text = string.Format("({0},{1})", Player.Pos_X, Player.Pos_Y);

        UpdateDPad();
        UpdateWeaponSwapText();

        // Now the shadow bits
        if (DisplayExits[0, 0] != null)
        {
            if ((DisplayExits[0, 1] != null) && DisplayExits[0, 1].Contains("S"))
            {
                ShadowObjects[0, 0].GetComponent<SpriteRenderer>().sprite = ShadowSprites[9];
            }
            if ((DisplayExits[1, 0] != null) && DisplayExits[1, 0].Contains("W"))
            {
                ShadowObjects[0, 0].GetComponent<SpriteRenderer>().sprite = ShadowSprites[13];
            }
            if ((DisplayExits[0, 1] != null) && DisplayExits[0, 1].Contains("S") && (DisplayExits[1, 0] != null) && DisplayExits[1, 0].Contains("W"))
            {
                ShadowObjects[0, 0].GetComponent<SpriteRenderer>().sprite = ShadowSprites[10];
            }
        }
        if (DisplayExits[0, 2] != null)
        {
            if ((DisplayExits[0, 1] != null) && DisplayExits[0, 1].Contains("N"))
            {
                ShadowObjects[0, 2].GetComponent<SpriteRenderer>().sprite = ShadowSprites[4];
            }
            if ((DisplayExits[1, 2] != null) && DisplayExits[1, 2].Contains("W"))
            {
                ShadowObjects[0, 2].GetComponent<SpriteRenderer>().sprite = ShadowSprites[15];
            }
            if ((DisplayExits[0, 1] != null) && DisplayExits[0, 1].Contains("N") && (DisplayExits[1, 2] != null) && DisplayExits[1, 2].Contains("W"))
            {
                ShadowObjects[0, 2].GetComponent<SpriteRenderer>().sprite = ShadowSprites[0];
            }
        }
        if (DisplayExits[2, 0] != null)
        {
            if ((DisplayExits[2, 1] != null) && DisplayExits[2, 1].Contains("S"))
            {
                ShadowObjects[2, 0].GetComponent<SpriteRenderer>().sprite = ShadowSprites[8];
            }
            if ((DisplayExits[1, 0] != null) && DisplayExits[1, 0].Contains("E"))
            {
                ShadowObjects[2, 0].GetComponent<SpriteRenderer>().sprite = ShadowSprites[14];
            }
            if ((DisplayExits[2, 1] != null) && DisplayExits[2, 1].Contains("S") && (DisplayExits[1, 0] != null) && DisplayExits[1, 0].Contains("E"))
            {
                ShadowObjects[2, 0].GetComponent<SpriteRenderer>().sprite = ShadowSprites[12];
            }
        }
        if (DisplayExits[2, 2] != null)
        {
            if ((DisplayExits[2, 1] != null) && DisplayExits[2, 1].Contains("N"))
            {
                ShadowObjects[2, 2].GetComponent<SpriteRenderer>().sprite = ShadowSprites[3];
            }
            if ((DisplayExits[1, 2] != null) && DisplayExits[1, 2].Contains("E"))
            {
                ShadowObjects[2, 2].GetComponent<SpriteRenderer>().sprite = ShadowSprites[16];
            }
            if ((DisplayExits[2, 1] != null) && DisplayExits[2, 1].Contains("N") && (DisplayExits[1, 2] != null) && DisplayExits[1, 2].Contains("E"))
            {
                ShadowObjects[2, 2].GetComponent<SpriteRenderer>().sprite = ShadowSprites[2];
            }
        }

        // Check for Hazard

        bool GotKilled = false;
        // On entering a monster's room, the monster dies only if the held weapon is its weakness
        // and attack mode is on. Any other combination, including sneaking in with the right
        // weapon, kills the player.
        if (Board[Player.Pos_X, Player.Pos_Y].hazardType != -1)
        {
            if (HazardTypes[Board[Player.Pos_X, Player.Pos_Y].hazardType].WeaknessID == Player.Weapon && SneakControl.value == 1)
            {
                MessageText.text += "\nYou slay the " + HazardTypes[Board[Player.Pos_X, Player.Pos_Y].hazardType].Name;
                Board[Player.Pos_X, Player.Pos_Y].hazardType = -1;
                // CountEnemies opens the win menu when this was the last monster.
                MessageText.text += "\n\n" + CountEnemies().ToString() + " monsters still live.";
                // Attack mode lasts for one move only.
                SetAttack(false);
            }
            else
            {
                GotKilled = true;
                MessageText.text = HazardTypes[Board[Player.Pos_X, Player.Pos_Y].hazardType].KillMessage;
                ShowMenu("You Died");
            }
        }
        else if (SneakControl.value == 1)
        {
            // Attacking into an empty room uses up attack mode and startles every monster one exit
            // away from either the new or the previous room; the set removes duplicates. Each
            // startled monster moves, and the loop stops once one walks into the player's room,
            // where MoveMonster has already opened the death menu.
            SetAttack(false);
            // With the Bow (index 1), a 1-in-10 roll picks the alternate text.
            if (Player.Weapon == 1 && Random.Range(0, 10) == 0)
            {
                MessageText.text += "\nI'm attacking... the DARKNESS!";
            }
            else
            {
                MessageText.text += "\nYou charge into the empty room.";
            }

            HashSet<Room> ByeFelicia = new HashSet<Room>();
            foreach (Room ToMove in Neighbours(Player.Pos_X, Player.Pos_Y))
            {
                if (ToMove.hazardType != -1)
                {
                    ByeFelicia.Add(ToMove);
                }
            }
            foreach (Room ToMove in Neighbours(Player.LastX, Player.LastY))
            {
                if (ToMove.hazardType != -1)
                {
                    ByeFelicia.Add(ToMove);
                }
            }
            if (ByeFelicia.Count > 0)
            {
                string Message = string.Empty;
                foreach (Room Next in ByeFelicia)
                {
                    Message += string.Format("({0},{1}) ", Next.Pos_X, Next.Pos_Y);
                }
                Debug.LogFormat("You startled {0} Mobs, in Rooms: {1}", ByeFelicia.Count, Message);
            }
            foreach (Room StartRoom in ByeFelicia)
            {
                MoveMonster(StartRoom);
                if (Board[Player.Pos_X, Player.Pos_Y].hazardType != -1)
                {
                    GotKilled = true;
                    break;
                }
            }

            // Need to update shit
            Player.LastX = Player.Pos_X;
            // Setting the last position to the current one means the warning pass below removes
            // nothing from the neighbour list, so after an attack every open direction can show a
            // marker.
            Player.LastY = Player.Pos_Y;
        }

        if (!GotKilled)
        {
            // First, check warnings
            HashSet<int> AdjacentHazards = new HashSet<int>();
            // Reports each distinct hazard type one exit away once. Good means some adjacent
            // monster matches the held weapon and Bad that some does not, and Bad takes precedence
            // for the marker sprite. For example, an Orc and a Rat adjacent while holding the
            // Sword sets both flags and picks sprite 1.
            bool Bad = false;
            bool Good = false;
            foreach (Room RoomNext in Neighbours(Player.Pos_X, Player.Pos_Y))
            {
                AdjacentHazards.Add(RoomNext.hazardType);
            }

            foreach (int Hazard in AdjacentHazards)
            {
                // RED ALERT
                if (Hazard != -1)
                {
                    MessageText.text += "\n" + HazardTypes[Hazard].WarnMessage;
                    if (HazardTypes[Hazard].WeaknessID == Player.Weapon)
                    {
                        Good = true;
                    }
                    else
                    {
                        Bad = true;
                    }
                }
            }

            Sprite WarningSprite = null;

            if (Good)
            {
                WarningSprite = WarningSprites[0];
            }
            if (Bad)
            {
                WarningSprite = WarningSprites[1];
            }

            // BLUE FOR KILLZ?
            for (int TempWarnSprites = 0; TempWarnSprites < 4; TempWarnSprites++)
            {
                // Clears all markers first so those from an earlier position do not linger.
                WarningObjects[TempWarnSprites].GetComponent<SpriteRenderer>().sprite = null;
            }

            // Puts a marker on every open direction except back toward the previous room, all with
            // the same sprite, so markers say a monster is near but not which way. With no
            // adjacent monster the sprite is null and nothing shows.
            List<Room> RoomsToConsider = Neighbours(Player.Pos_X, Player.Pos_Y);
            RoomsToConsider.Remove(Board[Player.LastX, Player.LastY]);
            // Index order E, W, N, S matches WarningObjects as placed in SetupDisplay.
            int[] TempX = { Player.Pos_X + 1, Player.Pos_X - 1, Player.Pos_X, Player.Pos_X };
            int[] TempY = { Player.Pos_Y, Player.Pos_Y, Player.Pos_Y + 1, Player.Pos_Y - 1 };
            for (int loop = 0; loop < 4; loop++)
            {
                if (IsCoOrdinateValid(TempX[loop], TempY[loop])
                && RoomsToConsider.Contains(Board[TempX[loop], TempY[loop]]))
                {
                    WarningObjects[loop].GetComponent<SpriteRenderer>().sprite = WarningSprite;
                }
            }

            //And now other items
            if (Board[Player.Pos_X, Player.Pos_Y].weaponType != -1)
            {
                MessageText.text += "\n There is a " + WeaponTypes[Board[Player.Pos_X, Player.Pos_Y].weaponType].Name + " here.";
                SwapWeaponButton.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Moves one monster up to two rooms along open exits, adding its MoveMessage at most once if
    /// it passes next to or into the player's room. Entering the player's room kills: the hazard is
    /// placed there so the caller's check sees it, and the death menu opens. Otherwise it settles
    /// after one step half the time if that room is empty, or takes a second step into a
    /// hazard-free neighbour.
    /// </summary>
    protected void MoveMonster(Room StartLocation)
    {
        // Store the current hazard
        int HazardType = StartLocation.hazardType;
        bool HazardFound = false;

        // Move it once...
        StartLocation.hazardType = -1;
        Room PlayerLocation = Board[Player.Pos_X, Player.Pos_Y];
        if (Neighbours(StartLocation).Contains(PlayerLocation))
        {
            MessageText.text += "\n" + HazardTypes[HazardType].MoveMessage;
            HazardFound = true;
        }

        List<Room> FirstMoveNeighbours = Neighbours(StartLocation.Pos_X, StartLocation.Pos_Y);
        // The first step may land in a room that already holds a monster; the code below then
        // always takes a second step, so monsters do not end up sharing a room.
        Room RoomWeMoveTo = FirstMoveNeighbours[Random.Range(0, FirstMoveNeighbours.Count)];
        Debug.LogFormat("{0} moving from ({1},{2}) to ({3},{4}) (first move)", HazardTypes[HazardType].Name, StartLocation.Pos_X, StartLocation.Pos_Y, RoomWeMoveTo.Pos_X, RoomWeMoveTo.Pos_Y);
        if (!HazardFound)
        {
            // HazardFound limits the movement sound to a single message per monster.
            if (Neighbours(RoomWeMoveTo).Contains(PlayerLocation) || PlayerLocation == RoomWeMoveTo)
            {
                MessageText.text += "\n" + HazardTypes[HazardType].MoveMessage;
                HazardFound = true;
            }
        }

        if (RoomWeMoveTo == PlayerLocation)
        {
            MessageText.text += string.Format("\nThe {0} enters the room!\n{1}", HazardTypes[HazardType].Name, HazardTypes[HazardType].KillMessage);
            PlayerLocation.hazardType = HazardType;
            ShowMenu("You Died");
            return;
        }

        // If it doesn't move again (50%), we're done
        if (RoomWeMoveTo.hazardType == -1 && Random.Range(0, 2) == 0)
        {
            RoomWeMoveTo.hazardType = HazardType;
            Debug.LogFormat("{0} settles in ({1},{2}) and does not make a second move", HazardTypes[HazardType].Name, RoomWeMoveTo.Pos_X, RoomWeMoveTo.Pos_Y);
            return;
        }
        // move again
        List<Room> SecondMoveNeighbours = Neighbours(RoomWeMoveTo);
        // Only hazard-free rooms qualify for the second step; the player's room is one of them,
        // which is how a second step can kill.
        SecondMoveNeighbours.RemoveAll(x => x.hazardType != -1);
        Room SecondMoveRoom = SecondMoveNeighbours[Random.Range(0, SecondMoveNeighbours.Count)];
        Debug.LogFormat("{0} moving from ({1},{2}) to ({3},{4}) (second move)", HazardTypes[HazardType].Name, RoomWeMoveTo.Pos_X, RoomWeMoveTo.Pos_Y, SecondMoveRoom.Pos_X, SecondMoveRoom.Pos_Y);
        if (!HazardFound && Neighbours(SecondMoveRoom).Contains(PlayerLocation))
        {
            MessageText.text += "\n" + HazardTypes[HazardType].MoveMessage;
            HazardFound = true;
        }

        if (SecondMoveRoom == PlayerLocation)
        {
            MessageText.text += string.Format("\nThe {0} enters the room!\n{1}", HazardTypes[HazardType].Name, HazardTypes[HazardType].KillMessage);
            PlayerLocation.hazardType = HazardType;
            ShowMenu("You Died");
            return;
        }

        SecondMoveRoom.hazardType = HazardType;
    }

    /// <summary>
    /// Exactly one of the four floor/held combinations matches, so the label shows pick up, drop,
    /// unarmed or swap for the current room.
    /// </summary>
    protected void UpdateWeaponSwapText()
    {
        if (Board[Player.Pos_X, Player.Pos_Y].weaponType != -1 && Player.Weapon == -1)
        {
            SwapWeaponText.GetComponent<Text>().text = "Pick up " + WeaponTypes[Board[Player.Pos_X, Player.Pos_Y].weaponType].Name;
        }

        if (Board[Player.Pos_X, Player.Pos_Y].weaponType == -1 && Player.Weapon != -1)
        {
            SwapWeaponText.GetComponent<Text>().text = "Drop " + WeaponTypes[Player.Weapon].Name;
        }

        if (Board[Player.Pos_X, Player.Pos_Y].weaponType == -1 && Player.Weapon == -1)
        {
            SwapWeaponText.GetComponent<Text>().text = "Unarmed";
        }

        if (Board[Player.Pos_X, Player.Pos_Y].weaponType != -1 && Player.Weapon != -1)
        {
            SwapWeaponText.GetComponent<Text>().text = "Swap " + WeaponTypes[Player.Weapon].Name + " for " + WeaponTypes[Board[Player.Pos_X, Player.Pos_Y].weaponType].Name;
        }
    }

    /// <summary>
    /// Hides the four arrow buttons (elements 1 to 4, ordered N E S W) and then shows those for the
    /// current room's open exits; element 0, the panel, is left as it is.
    /// </summary>
    protected void UpdateDPad()
    {
        for (int TempPanel = 1; TempPanel <= 4; TempPanel++)
        {
            VirtualDPad[TempPanel].SetActive(false);
        }

        foreach (string Direction in Board[Player.Pos_X, Player.Pos_Y].exits)
        {
            int DirectionID = -1;
            switch (Direction)
            {
                case "N":
                    DirectionID = 1;
                    break;
                case "E":
                    DirectionID = 2;
                    break;
                case "S":
                    DirectionID = 3;
                    break;
                case "W":
                    DirectionID = 4;
                    break;
                default:
                    break;
            }

            if (DirectionID > 0)
            {
                VirtualDPad[DirectionID].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Finds the atlas tile that matches a room's exits
    /// </summary>
    /// <returns>Min Corner of the tile in our atlas</returns>
    protected Vector2 AtlasLookup(List<string> Exits)
    {
        // Each of the 15 combinations with at least one exit maps to a tile origin on a 4x4 grid
        // of quarter-unit steps, used as the main texture offset. For example, all four exits
        // gives (0.25, 0.5).
        if ((!Exits.Contains("N")) && (Exits.Contains("S")) && (Exits.Contains("E")) && (!Exits.Contains("W")))
        {
            return (new Vector2(0.5f, 0.25f));
        }
        if ((!Exits.Contains("N")) && (Exits.Contains("S")) && (Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.25f, 0.25f));
        }
        if ((!Exits.Contains("N")) && (Exits.Contains("S")) && (!Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.0f, 0.25f));
        }
        if ((Exits.Contains("N")) && (Exits.Contains("S")) && (Exits.Contains("E")) && (!Exits.Contains("W")))
        {
            return (new Vector2(0.5f, 0.5f));
        }
        if ((Exits.Contains("N")) && (Exits.Contains("S")) && (Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.25f, 0.5f));
        }
        if ((Exits.Contains("N")) && (Exits.Contains("S")) && (!Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.0f, 0.5f));
        }
        if ((Exits.Contains("N")) && (!Exits.Contains("S")) && (Exits.Contains("E")) && (!Exits.Contains("W")))
        {
            return (new Vector2(0.5f, 0.75f));
        }
        if ((Exits.Contains("N")) && (!Exits.Contains("S")) && (Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.25f, 0.75f));
        }
        if ((Exits.Contains("N")) && (!Exits.Contains("S")) && (!Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.0f, 0.75f));
        }
        if ((Exits.Contains("N")) && (!Exits.Contains("S")) && (!Exits.Contains("E")) && (!Exits.Contains("W")))
        {
            return (new Vector2(0.25f, 0.0f));
        }
        if ((!Exits.Contains("N")) && (Exits.Contains("S")) && (!Exits.Contains("E")) && (!Exits.Contains("W")))
        {
            return (new Vector2(0.0f, 0.0f));
        }
        if ((!Exits.Contains("N")) && (!Exits.Contains("S")) && (Exits.Contains("E")) && (!Exits.Contains("W")))
        {
            return (new Vector2(0.75f, 0.0f));
        }
        if ((!Exits.Contains("N")) && (!Exits.Contains("S")) && (!Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.5f, 0.0f));
        }
        if ((Exits.Contains("N")) && (Exits.Contains("S")) && (!Exits.Contains("E")) && (!Exits.Contains("W")))
        {
            return (new Vector2(0.75f, 0.5f));
        }
        if ((!Exits.Contains("N")) && (!Exits.Contains("S")) && (Exits.Contains("E")) && (Exits.Contains("W")))
        {
            return (new Vector2(0.75f, 0.75f));
        }

        // Reached only by an exit list holding none of N, S, E, W; it shares the S-only origin (0,
        // 0).
        return (new Vector2(0.0f, 0.0f));
    }

    /// <summary>
    /// Bounds are inclusive: 0 to BoardSize - 1 on each axis.
    /// </summary>
    public bool IsCoOrdinateValid(int x, int y)
    {
        if (x < 0 || y < 0 || x > (BoardSize_X - 1) || y > (BoardSize_Y - 1))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Turns arrow keys pressed this frame into a direction string, where a later check overrides
    /// an opposite key (Down over Up, Left over Right). Two axes at once give a two-letter string
    /// such as NE, which matches no exit, so MovePlayer ignores it. No arrow press gives the empty
    /// string.
    /// </summary>
    public string GetInputDirection()
    {
        int DirectionX = 0;
        int DirectionY = 0;
        if (Input.GetKeyDown(KeyCode.UpArrow)) { DirectionY = 1; }
        if (Input.GetKeyDown(KeyCode.DownArrow)) { DirectionY = -1; }
        if (Input.GetKeyDown(KeyCode.RightArrow)) { DirectionX = 1; }
        if (Input.GetKeyDown(KeyCode.LeftArrow)) { DirectionX = -1; }

        string Direction = string.Empty;
        if (DirectionY == 1) { Direction = Direction + "N"; }
        if (DirectionY == -1) { Direction = Direction + "S"; }
        if (DirectionX == 1) { Direction = Direction + "E"; }
        if (DirectionX == -1) { Direction = Direction + "W"; }

        return Direction;
    }
}
