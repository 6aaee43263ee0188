/*
 * Writes i-1 into the Text under child i for children 1 through childCount-3, which numbers them
 * from 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiGodine : MonoBehaviour {

	// Use this for initialization
	void Start () {
        int pocetna = 2018;
        for (int i = 1; i < transform.childCount - 2; i++)
        {
            transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i-1).ToString();
        }
	}
	
}
