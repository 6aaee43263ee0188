using UnityEngine;

public class OdabirlakovaEkran : MonoBehaviour 
{
	/// <summary>
	/// Unity still calls the empty Update every frame while enabled.
	/// </summary>
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
