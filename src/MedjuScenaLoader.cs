/*
 * Unloads unused assets, hides Ugasi, loads scene sceneForLoadMedjuscena asynchronously, then
 * deactivates itself. StartCoroutine runs up to its first yield at once, so async is set before
 * Update reads it. The bar's x scale is four times progress, so 0.9 gives 3.6.
 */
using System.Collections;
using UnityEngine;

public class MedjuScenaLoader : MonoBehaviour
{
	public Transform loader_bar;

	public GameObject Ugasi;

	public bool Unity_pro = true;

	public GameObject[] logoi;
	private AsyncOperation async;

	private float procenat;

	private int i_test = 1;

	public static int sceneForLoadMedjuscena = 1;

	private void OnEnable()
	{
		Resources.UnloadUnusedAssets();
		StartCoroutine("UcitajScenu");
	}

	private void UpaliLogo(int arg)
	{
	}

	private IEnumerator UcitajScenu()
	{
		if (Ugasi != null)
		{
			Ugasi.SetActive(false);
		}
		async = Application.LoadLevelAsync(sceneForLoadMedjuscena);
		yield return async;
		Debug.Log("Loading complete");
		base.gameObject.SetActive(false);
	}

	private void Update()
	{
		procenat = async.progress * 4f;
		loader_bar.transform.localScale = new Vector3(procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
	}
}
