/*
 * Stores one room's grid position, exits, explored flag, colour, and hazard and weapon indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class Room {
    public bool explored = false;
    public List<string> exits;
    public int Pos_X;
    public int Pos_Y;

    public Color32 bgColour = Color.black;
    public int hazardType = -1;
    public int weaponType = -1;
}
