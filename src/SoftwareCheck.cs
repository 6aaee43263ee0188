using UnityEngine;

/// <summary>
/// On "SofrwareCheck": the Android side's answer that an update exists (Komunikacija.ProverioUpdate)
/// is kept for the living room's start-up prompt.
/// </summary>
public class SoftwareCheck : MonoBehaviour {

	void ImaUpdate(){
		Komunikacija.updateDostupan = true;
	}
}
