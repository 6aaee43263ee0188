using UnityEngine;

/// <summary>
/// Drives the blend parameter from this object's world y each frame.
/// </summary>
public class PozicijaGodine : MonoBehaviour {

    public bool logujPoziciju = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (logujPoziciju)
        {
            Debug.Log(transform.position.y);
        }

        GetComponent<Animator>().SetFloat("Blend", transform.position.y);
	}
}
