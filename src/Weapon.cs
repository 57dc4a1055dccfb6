/*
 * Pairs a weapon's name with a hint string; both start null.
 */
using UnityEngine;

public class Weapon {
    public string Name;
    public string Hint;
}
