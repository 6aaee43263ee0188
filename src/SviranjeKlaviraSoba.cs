/*
 * Runs a coin timer while enabled. When found, Komunikacija logs a screen event; then all sounds
 * stop and DodajNovcice repeats every 15 s. Each call shows the coin with a sound for 0.7 s,
 * spawns a star effect and adds 2 to the static coin count. OnDisable cancels the timer and saves
 * that count to "brojKoina".
 */
using UnityEngine;
using System.Collections;

public class SviranjeKlaviraSoba : MonoBehaviour 
{
	public Transform Velicina3DModela;
	public Transform Panda3DModel;
	public KontrolaZvuka kojiZvuk;
	public GameObject novcic;
	public GameObject zvezdiceEfekat;


	Komunikacija kom;
	int brojPogodaka = 1;

	void PodesiModelIKameru()
	{
		PodesiModel ();
		PodesiKameruZaSobu ();
	}
	
	private void PodesiModel()
	{
		int velicinaPande= PlayerPrefs.GetInt("VelicinaPande", 1);
		
	}
	
	private void PodesiKameruZaSobu()
	{
		
		
	}
	
	void OnEnable ()
	{
		StartCoroutine ("upaliGitaru");
		
		if(GameObject.Find("Komunikacija") != null)
		{
			kom= GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		if(kom != null)
		{
			kom.LogujFlurryDogadjaj ("SviranjeKlaviraEkran");
		}
		
		kojiZvuk.ZaustaviSveZvuke ();
		PodesiModelIKameru ();

		InvokeRepeating ("DodajNovcice", 15f, 15f);
	}
	
	
	void OnDisable()
	{
		StopCoroutine ("upaliGitaru");
		CancelInvoke ("DodajNovcice");
		PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);

		if(novcic != null)
		{
			novcic.SetActive(false);
		}
	}

	

	public void DodajNovcice()
	{
		// Started by name with a float, so DajNovcic waits 0.7 s.
		StartCoroutine("DajNovcic", 0.7f);
	}
	
	IEnumerator DajNovcic(float time)
	{
		novcic.SetActive(true);
		kojiZvuk.PustiZvuk (1);
		yield return new WaitForSeconds(time);
		GameObject zvez = Instantiate (zvezdiceEfekat);
		novcic.SetActive(false);
		// Moves the coin's first child to x = 100 after hiding it.
		novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
		
		CoinsKontroler.brojKoina += 2;
	}


	IEnumerator upaliGitaru()
	{
		yield return new WaitForSeconds(0.15f);
	}
	

	
	
	
}
