/*
 * Moves the left and right frame pieces once at start to mirrored x offsets computed from the
 * screen's aspect ratio.
 */
using UnityEngine;

public class PodesiRam : MonoBehaviour {
    public Transform levaStranaRam;
    public Transform desnaStranaRam;
    public Transform sredinaRam;

    private float odnos;
	// Use this for initialization
	void Start () {
        odnos = (float)Screen.height / Screen.width;
        // A 1920-high, 1080-wide screen gives a ratio of about 1.778 and an offset of about 1.30.
        float xPozicijaRama = -1.2387388f	 * odnos + 3.5012388f;
        levaStranaRam.localPosition = new Vector3(-xPozicijaRama, 0f, 0f);
        desnaStranaRam.localPosition = new Vector3(xPozicijaRama, 0f, 0f);
        
	}
	
	
}
