using UnityEngine;

/// <summary>
/// The loaders set sceneToLoad and load scene 1 ("MedjuScena"), where this loads that scene.
/// </summary>
public class BeetweenScenesManager : MonoBehaviour {

	public static int sceneToLoad;
	public static bool firstLoader;
	public static int numberForSplash;

	void Start(){
		if(Application.loadedLevel == 1){
			Application.LoadLevelAsync(sceneToLoad);
		}
	}
}
