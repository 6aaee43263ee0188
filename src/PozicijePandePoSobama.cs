using UnityEngine;

/// <summary>
/// Counts of new dress-up and living-room decor items; there is no item data, so both are 0.
/// </summary>
public class PozicijePandePoSobama : MonoBehaviour {

	public int VratiNoveStvariDressUp(){
		return 0;
	}

	public int VratiNoveStvariDecorDnevna(){
		return 0;
	}
}
