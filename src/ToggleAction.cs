using UnityEngine;

/// <summary>
/// One row of the Spin To Win ball packs, set in the Inspector: where its tick box is, whether it
/// is ticked, and the number of balls it buys (a number kept as text).
/// </summary>
[System.Serializable]
public class ToggleAction
{
	public Rect position;
	public bool isSelected;
	public string currentValue;
}
