// One short test for each job of the game, run through the scenes as the host builds them and the
// buttons and keys as the host wires them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time, as the assembly attribute asks, because Host and the game share static
/// state: GameObject.Instantiated, Input, Application and Camera.main.
/// </summary>
public class JobTests
{
    /// <summary>Loads the game scene, then empties the board by hand: no doorways, monsters or
    /// weapons, nothing explored but the player's room at (x, y).</summary>
    static Host Dungeon(int x, int y)
    {
        Host host = new Host();
        host.Load(1);
        RPSWumpus game = host.Game;
        foreach (Room room in game.Board)
        {
            room.exits = new List<string>();
            room.hazardType = -1;
            room.weaponType = -1;
            room.explored = false;
        }
        // The last room is set to the current one, so no doorway counts as the one come through
        // until the player moves.
        game.Player.Pos_X = game.Player.LastX = x;
        game.Player.Pos_Y = game.Player.LastY = y;
        game.Board[x, y].explored = true;
        game.UpdateDisplay();
        return host;
    }

    /// <summary>Opens the doorway from (x, y) towards dir, from both sides.</summary>
    static void Open(RPSWumpus game, int x, int y, string dir)
    {
        // North steps to y + 1, the view's top row; e.g. (5, 5) with E gives index 1, so (6, 5)
        // gets W from SWNE. A letter outside NESW gives -1 and the array access throws.
        int index = "NESW".IndexOf(dir);
        game.Board[x, y].exits.Add(dir);
        game.Board[x + new[] { 0, 1, 0, -1 }[index], y + new[] { 1, 0, -1, 0 }[index]].exits.Add("SWNE"[index].ToString());
    }

    /// <summary>The buttons on the screen, each as the host prints it: its word, then its caption.</summary>
    static string[] Buttons(Host host)
    {
        // Substring(9) drops the nine characters of "Buttons: ", and splitting on two spaces
        // matches the separator Screen uses.
        return host.Screen().Split('\n').Single(l => l.StartsWith("Buttons: ")).Substring(9).Split("  ");
    }

    static string Position(Host host)
    {
        return string.Format("({0},{1})", host.Game.Player.Pos_X, host.Game.Player.Pos_Y);
    }

    static void Arm(Host host, int weapon)
    {
        // Places the weapon in the player's room and presses swap, which picks it up when the hand
        // is empty.
        host.Game.Board[host.Game.Player.Pos_X, host.Game.Player.Pos_Y].weaponType = weapon;
        host.Type("swap");
    }

    [Fact]
    public void TutorialShowsFivePagesThenLoadsTheGame()
    {
        Host host = new Host();
        host.Load(0);
        Assert.StartsWith("RPS Wumpus\nPrototype", host.Screen());
        foreach (string page in new[] { "Please note", "You are in a dungeon", "I would appreciate", "I hope you enjoy" })
        {
            host.Type("next");
            Assert.StartsWith(page, host.Screen());
        }
        // The fifth next asks for level 1, which the host loads at the end of that frame.
        host.Type("next");
        Assert.Equal(1, Application.loadedLevel);
        Assert.StartsWith("Welcome to the Dungeons of Doom", host.Screen());

        host.Load(0);
        host.Type("skip");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(host.Game);
    }

    [Fact]
    public void NewDungeonIsThinnedMirroredAndSafeAroundTheStart()
    {
        Host host = new Host();
        host.Load(1);
        RPSWumpus game = host.Game;
        Assert.Equal(100, game.Board.Length);
        int monsters = 0, weapons = 0, exits = 0;
        foreach (Room room in game.Board)
        {
            monsters += room.hazardType != -1 ? 1 : 0;
            weapons += room.weaponType != -1 ? 1 : 0;
            exits += room.exits.Count;
            Assert.All(game.Neighbours(room), next => Assert.Contains(room, game.Neighbours(next)));
        }
        // A 10 by 10 board has 180 adjacent room pairs (90 across, 90 down) and an open doorway
        // counts once from each side, so 360 would mean all open; the bound demands at least one
        // closed.
        Assert.InRange(exits, 1, 2 * 180 - 1);
        Assert.True(monsters > 0 && weapons > 0);
        Room start = game.Board[game.Player.Pos_X, game.Player.Pos_Y];
        Assert.Equal(-1, start.hazardType);
        Assert.All(game.Neighbours(start), next => Assert.Equal(-1, next.hazardType));
        Assert.StartsWith("Welcome to the Dungeons of Doom\n\nThere are " + monsters + " monsters in this Dungeon\n", host.Screen());
    }

    [Fact]
    public void ArrowKeysWalkThroughOpenDoorwaysOnly()
    {
        Host host = Dungeon(5, 5);
        RPSWumpus game = host.Game;
        Open(game, 5, 5, "E");
        Open(game, 6, 5, "N");
        Open(game, 6, 6, "W");
        Open(game, 5, 6, "S");
        // No west doorway is open, so left leaves the player in place.
        host.Type("left");
        Assert.Equal("(5,5)", Position(host));
        foreach (string step in new[] { "right:(6,5)", "up:(6,6)", "left:(5,6)", "down:(5,5)" })
        {
            host.Type(step.Split(':')[0]);
            Assert.Equal(step.Split(':')[1], Position(host));
        }
    }

    [Fact]
    public void DPadShowsTheRoomsExitsAndWalksThroughThem()
    {
        Host host = Dungeon(5, 5);
        RPSWumpus game = host.Game;
        Open(game, 5, 5, "E");
        Open(game, 5, 5, "S");
        game.UpdateDisplay();
        // Only the pad's buttons have one-letter words, so this lists the pad: just the open exits
        // show.
        Assert.Equal(new[] { "e", "s" }, Buttons(host).Where(b => b.Length == 1));

        // The n button is hidden, so Type clicks nothing and the player stays.
        host.Type("n");
        Assert.Equal("(5,5)", Position(host));
        host.Type("e");
        // The message text, the screen's first line, starts with the player's position.
        Assert.StartsWith("(6,5)", host.Screen());
        Assert.True(game.Board[6, 5].explored);
        Assert.Equal(new[] { "w" }, Buttons(host).Where(b => b.Length == 1));
    }

    [Fact]
    public void ViewLightsExploredRoomsWithTheirColourTileAndWeapon()
    {
        Host host = Dungeon(5, 4);
        RPSWumpus game = host.Game;
        Open(game, 5, 4, "N");
        Open(game, 5, 5, "N");
        Open(game, 5, 5, "E");
        game.Board[5, 4].bgColour = new Color32(0x11, 0x22, 0x33, 0xff);
        game.Board[5, 5].bgColour = new Color32(0x44, 0x55, 0x66, 0xff);
        game.Board[5, 6].bgColour = new Color32(0x77, 0x88, 0x99, 0xff);
        game.Board[5, 6].explored = true;
        game.Board[5, 6].weaponType = 1;
        game.UpdateDisplay();

        // After moving north the player's room is the centre slot (1, 1); slot (1, 2) is the room
        // north of it and (1, 0) the one south.
        host.Type("n");
        Assert.Equal("#445566 tile 0.5,0.5", host.Slot(1, 1));
        Assert.Equal("#778899 tile 0,0 Bow", host.Slot(1, 2));
        Assert.Equal("#112233 tile 0.25,0", host.Slot(1, 0));
        // (6, 5) and (4, 6) were never explored, so they show as dark.
        Assert.Equal("dark", host.Slot(2, 1));
        Assert.Equal("dark", host.Slot(0, 2));
    }

    [Fact]
    public void SwapPicksUpSwapsAndDropsWeapons()
    {
        Host host = Dungeon(5, 5);
        RPSWumpus game = host.Game;
        Room room = game.Board[5, 5];
        Assert.Contains("swap (Unarmed)", Buttons(host));
        room.weaponType = 0;
        game.UpdateDisplay();
        Assert.Contains("swap (Pick up Sword)", Buttons(host));

        host.Type("swap");
        Assert.Equal(0, game.Player.Weapon);
        Assert.Equal("Good against Orcs", game.MessageText.text);
        Assert.Contains("swap (Drop Sword)", Buttons(host));

        room.weaponType = 2;
        game.UpdateDisplay();
        Assert.Contains("swap (Swap Sword for Flaming Torch)", Buttons(host));
        // The space key acts as the swap button; the weapon left behind is named on the message's
        // second line.
        host.Type("space");
        Assert.Equal(2, game.Player.Weapon);
        Assert.Equal("Rats fear fire\nThere is a Sword here.", game.MessageText.text);
        Assert.Contains("swap (Swap Flaming Torch for Sword)", Buttons(host));

        room.weaponType = -1;
        // With no weapon in the room, swap drops the one held.
        host.Type("swap");
        Assert.Equal(-1, game.Player.Weapon);
        Assert.Equal("\nThere is a Flaming Torch here.", game.MessageText.text);
        Assert.Contains("swap (Pick up Flaming Torch)", Buttons(host));
    }

    [Fact]
    public void SneakOrAttackFlipsOnlyWhileArmed()
    {
        Host host = Dungeon(5, 5);
        // Unarmed, neither shift nor toggle changes the mode and the button prints as locked;
        // slider value 0 goes with Sneak, 1 with Attack.
        host.Type("shift");
        host.Type("toggle");
        Assert.Contains("toggle (Sneak, locked)", Buttons(host));
        Assert.Equal(0, host.Game.SneakControl.value);

        Arm(host, 0);
        Assert.Contains("toggle (Sneak)", Buttons(host));
        host.Type("shift");
        Assert.Contains("toggle (Attack)", Buttons(host));
        Assert.Equal(1, host.Game.SneakControl.value);
        host.Type("toggle");
        Assert.Contains("toggle (Sneak)", Buttons(host));
    }

    [Fact]
    public void WarningShowsSafeOrDangerOnDoorwaysButTheOneComeThrough()
    {
        Host host = Dungeon(4, 5);
        RPSWumpus game = host.Game;
        Open(game, 4, 5, "E");
        Open(game, 5, 5, "E");
        Open(game, 5, 5, "N");
        game.Board[6, 5].hazardType = 1;
        Arm(host, 0);

        // Coming in from the west, the east and north doorways get a warning but the west one does
        // not; the unexplored south room is dark.
        host.Type("e");
        Assert.Equal("(5,5)\nYou hear Orcs!", game.MessageText.text);
        Assert.EndsWith(" safe", host.Slot(2, 1));
        Assert.EndsWith(" safe", host.Slot(1, 2));
        Assert.DoesNotContain("safe", host.Slot(0, 1));
        Assert.Equal("dark", host.Slot(1, 0));

        host.Type("w");
        // Holding the Bow, set directly without swap, the Orc's doorway now shows danger.
        game.Player.Weapon = 1;
        host.Type("e");
        Assert.EndsWith(" danger", host.Slot(2, 1));
    }

    [Fact]
    public void FightSlaysWithWeaknessInAttackElseThePlayerDies()
    {
        Host host = Dungeon(5, 5);
        RPSWumpus game = host.Game;
        Open(game, 5, 5, "E");
        Open(game, 5, 5, "W");
        Open(game, 5, 5, "N");
        game.Board[6, 5].hazardType = 1;
        game.Board[4, 5].hazardType = 1;
        game.Board[5, 6].hazardType = 2;
        Arm(host, 0);

        host.Type("shift");
        host.Type("e");
        Assert.Contains("\nYou slay the Orc\n\n2 monsters still live.", game.MessageText.text);
        Assert.Equal(-1, game.Board[6, 5].hazardType);
        Assert.Contains("toggle (Sneak)", Buttons(host));
        Assert.False(game.MainMenu.activeInHierarchy);

        // The first w walks back; the toggle is on Sneak again, so the second one enters the other
        // Orc and the player dies.
        host.Type("w");
        host.Type("w");
        Assert.Equal("You have been killed by an Orc!", game.MessageText.text);
        Assert.Contains("\nMENU You Died\n", host.Screen());

        host.Type("resume");
        game.Player.Pos_X = 5;
        game.UpdateDisplay();
        host.Type("shift");
        // Attacking the Giant Rat (type 2) with the Sword still kills the player.
        host.Type("n");
        Assert.Equal("The Giant Rat kills you!", game.MessageText.text);
        Assert.Contains("\nMENU You Died\n", host.Screen());
    }

    [Fact]
    public void ChargingIntoAnEmptyRoomStartlesTheMonsterNextToIt()
    {
        Host host = Dungeon(5, 5);
        RPSWumpus game = host.Game;
        Open(game, 5, 5, "E");
        Open(game, 6, 5, "N");
        game.Board[6, 6].hazardType = 1;
        Arm(host, 0);

        host.Type("shift");
        // Charging into the empty room draws the Orc in from (6, 6), which empties its old room.
        host.Type("e");
        Assert.Contains("\nYou charge into the empty room.\nYou hear footsteps\nThe Orc enters the room!\nYou have been killed by an Orc!", game.MessageText.text);
        Assert.Equal(-1, game.Board[6, 6].hazardType);
        Assert.Contains("\nMENU You Died\n", host.Screen());
    }

    [Fact]
    public void SlayingTheLastMonsterWins()
    {
        Host host = Dungeon(5, 5);
        RPSWumpus game = host.Game;
        Open(game, 5, 5, "E");
        game.Board[6, 5].hazardType = 2;
        // The Flaming Torch (2) against the only monster, a Giant Rat (type 2).
        Arm(host, 2);

        host.Type("shift");
        host.Type("e");
        Assert.Contains("0 monsters still live.", game.MessageText.text);
        Assert.Contains("\nMENU You're WINNER!\n", host.Screen());
    }

    [Fact]
    public void MenuOpensClosesStartsANewGameAndQuits()
    {
        Host host = new Host();
        host.Load(1);
        RPSWumpus first = host.Game;
        host.Type("escape");
        Assert.True(first.MainMenu.activeInHierarchy);
        host.Type("escape");
        Assert.False(first.MainMenu.activeInHierarchy);
        host.Type("menu");
        host.Type("resume");
        Assert.False(first.MainMenu.activeInHierarchy);

        host.Type("menu");
        host.Type("new");
        Assert.NotSame(first, host.Game);
        Assert.NotSame(first.Board, host.Game.Board);
        Assert.StartsWith("Welcome to the Dungeons of Doom", host.Screen());

        host.Type("menu");
        host.Type("quit");
        Assert.True(host.Quitting);
    }

    [Fact]
    public void CameraFitsTheViewToTheScreen()
    {
        Host host = new Host();
        host.Load(1);
        host.Frame();
        Assert.Equal(1.6f, Camera.main.orthographicSize, 3);
        Camera.main.aspect = 0.5f;
        host.Frame();
        // Halving the aspect from 1.6 at 16:9 to a 0.5 screen doubles the size to 3.2.
        Assert.Equal(3.2f, Camera.main.orthographicSize, 3);
    }
}
