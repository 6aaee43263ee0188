using UnityEngine;

public class KontrolaMatriceExpert : MonoBehaviour
{
	public void NastaviIzPauze()
	{
		Time.timeScale = 1;
	}

	/// <summary>
	/// Puts the snake back after a revive. The snake game itself is not in the code, so this only
	/// resumes time.
	/// </summary>
	public void VratiZmiju()
	{
		Time.timeScale = 1;
		Debug.Log("Zmija vracena u igru");
	}
}
