using UnityEngine;

public class KontrolaDijalogaZmija : MonoBehaviour
{
	public static bool DijalogPrikazan = false;

	public GameObject[] dijalozi;

	/// <summary>
	/// Shows only dialog n and freezes the game; the pause screen sets Time.timeScale back to 1.
	/// </summary>
	public void PrikaziDijalog(int dijalog)
	{
		for (int i = 0; i < dijalozi.Length; i++)
		{
			dijalozi[i].SetActive(i == dijalog);
		}
		DijalogPrikazan = true;
		Time.timeScale = 0;
	}
}
