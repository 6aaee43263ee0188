/*
 * Picks the scene index that BeetweenScenesManager should load next from saved preferences, sets a
 * random splash sprite unless firstLoader is set, then loads scene index 1 asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoaderIzAge : MonoBehaviour {
    AsyncOperation async;


	// Use this for initialization
	IEnumerator Start () {
        if (!BeetweenScenesManager.firstLoader)
        {
            // The integer range 1 to 4 excludes 4, so the sprite is loaded from Splash/1, Splash/2
            // or Splash/3, and the number is also stored in numberForSplash.
            int rand = UnityEngine.Random.Range(1, 4);
            BeetweenScenesManager.numberForSplash = rand;
            transform.FindChild("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + rand);
        }
        // The key is written immediately, so scene 22 is chosen only on the first run.
        if (!PlayerPrefs.HasKey("tutorijal111"))
        {
            Debug.Log("***************** PALIM INTRO IZ ECLIPSA***************");
            PlayerPrefs.SetString("tutorijal111", "sss");
            BeetweenScenesManager.sceneToLoad = 22;
        }
        else
        {
            // A missing VelicinaPande counts as 1 and so takes the below-4 branch; in both
            // branches OstavljenDaSpava equal to "da" picks the alternate scene.
            int velicina = PlayerPrefs.GetInt("VelicinaPande", 1);
            if (velicina < 4)
            {
                if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
                {
                    BeetweenScenesManager.sceneToLoad = 27;
                }
                else
                {
                    BeetweenScenesManager.sceneToLoad = 24;
                }

            }
            else
            {
                if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
                {
                    BeetweenScenesManager.sceneToLoad = 17;
                }
                else
                {
                    BeetweenScenesManager.sceneToLoad = 2;
                }
            }
        }

        async = Application.LoadLevelAsync(1);

        // The coroutine resumes only after the load finishes, and then it logs.
        yield return async;

        Debug.Log("Loading complete MedjuScena");
	}

}
