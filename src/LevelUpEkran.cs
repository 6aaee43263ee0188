using UnityEngine;

/// <summary>
/// posleLevelUp: set by the level-up screen (outside src); the next room entry plays the level-up
/// animation and clears it.
/// </summary>
public class LevelUpEkran {

	public static bool posleLevelUp;
}
