using UnityEngine;

/// <summary>
/// Where the makeup scene was entered from.
/// </summary>
public class TexturePainter {

	public static int usaoUSminkanjeIzKojeScene;
	public static bool usaoUSminkanjeIzDnevne;
}
