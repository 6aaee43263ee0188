using UnityEngine;

/// <summary>
/// dressOtvorenIz: the scene the dress-up scene was opened from.
/// </summary>
public class CharacterDressUpInterface {

	public static int dressOtvorenIz;
}
