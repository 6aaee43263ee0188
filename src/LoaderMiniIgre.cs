/*
 * Shows a loading screen and loads build scene 1 asynchronously, first choosing the follow-up
 * scene in BeetweenScenesManager.sceneToLoad from the stored 'VelicinaPande' value.
 */
using UnityEngine;
using System.Collections;

public class LoaderMiniIgre : MonoBehaviour
{

    public GameObject Ugasi;
    AsyncOperation async;

    IEnumerator Start()
    {
        if(!BeetweenScenesManager.firstLoader)
        {
            // Random.Range with int bounds excludes the upper bound, so the splash sprite is 1, 2
            // or 3.
            int rand = Random.Range(1, 4);
            BeetweenScenesManager.numberForSplash = rand;
            transform.FindChild("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + rand);
        }
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }

        int velicina = PlayerPrefs.GetInt("VelicinaPande", 6);
        if (velicina < 4)
        { BeetweenScenesManager.sceneToLoad = 24; }
        else
        { BeetweenScenesManager.sceneToLoad = 2; }

        async = Application.LoadLevelAsync(1);
        yield return async;
        Debug.Log("Loading complete MedjuScena");
    }


}
