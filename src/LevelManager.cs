/*
 * Awake stores the instance in the static THIS, so the last instance to wake wins.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager THIS;
	public int CoinsWon;
	public static int GlobalScore;

	void Awake(){
		THIS = this;
	}
}
