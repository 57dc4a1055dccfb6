/*
 * Holds the player's grid position, weapon index and previous coordinates.
 */
using UnityEngine;

public class PlayerInfo {
    public int Pos_X, Pos_Y, Weapon = -1;
    public int LastX = -1, LastY = -1;
}
