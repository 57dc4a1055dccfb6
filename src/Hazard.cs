using UnityEngine;

public class Hazard {
	public string Name;
	public string WarnMessage;
	public string KillMessage;
	public string MoveMessage;
	/// <summary>
	/// Compared against a weapon index; presumably matches PlayerInfo.Weapon.
	/// </summary>
	public int WeaknessID;
}
