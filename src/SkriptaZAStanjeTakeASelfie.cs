using UnityEngine;

/// <summary>
/// aktivnaAnimSelfie: true while the avatar is in its selfie state; KontrolaAnimacija.
/// VratiSeIzSelfieModa clears it.
/// </summary>
public class SkriptaZAStanjeTakeASelfie {

	public static bool aktivnaAnimSelfie;
}
