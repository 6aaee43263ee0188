/*
 * Unpausing closes every dialog and reviving returns the active objects; both set Time.timeScale
 * back to 1, while ShowGameOver leaves time as it is.
 */
using UnityEngine;

public class MainController : MonoBehaviour
{
	public static float s_mainSpeedOfFalling = 0.1f;

	public GameplayDialogsControl dialogsControl;

	public GameObject gameOverScreen;

	public ActiveObjectsHolder activeObjects;

	public void UnPauseTheGame()
	{
		dialogsControl.TurnOffAllDialogs();
		Time.timeScale = 1;
	}

	public void ShowGameOver()
	{
		gameOverScreen.SetActive(true);
	}

	public void ReviveTheGame()
	{
		activeObjects.ReturnAllToParent();
		Time.timeScale = 1;
	}
}
