using UnityEngine;

public class Hazard {
	public string Name;
	public string WarnMessage;
	public string KillMessage;
	public string MoveMessage;
	/// <summary>
	/// Index of the weapon that kills this hazard; compared against PlayerInfo.Weapon.
	/// </summary>
	public int WeaknessID;
}
