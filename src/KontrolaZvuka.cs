/*
 * Each play call sets loop before Play, so a source left looping by PustiLoop plays only once on
 * its next PustiZvuk.
 */
using UnityEngine;

/// <summary>
/// Sound effects by index; an unassigned or out-of-range index does nothing.
/// </summary>
public class KontrolaZvuka : MonoBehaviour {

	/// <summary>
	/// Empty rather than null, so the Length checks work when nothing is assigned.
	/// </summary>
	public AudioSource[] zvuci = new AudioSource[0];

	private AudioSource VratiZvuk(int i){
		if(i < 0 || i >= zvuci.Length){
			return null;
		}
		return zvuci[i];
	}

	public void PustiZvuk(int i){
		AudioSource zvuk = VratiZvuk(i);
		if(zvuk != null){
			zvuk.loop = false;
			zvuk.Play();
		}
	}

	public void PustiLoop(int i){
		AudioSource zvuk = VratiZvuk(i);
		if(zvuk != null){
			zvuk.loop = true;
			zvuk.Play();
		}
	}

	public void ZaustaviJedanZvuk(int i){
		AudioSource zvuk = VratiZvuk(i);
		if(zvuk != null){
			zvuk.Stop();
		}
	}

	public void ZaustaviSveZvuke(){
		for(int i = 0; i < zvuci.Length; i++){
			if(zvuci[i] != null){
				zvuci[i].Stop();
			}
		}
	}
}
