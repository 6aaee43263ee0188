using UnityEngine;

/// <summary>
/// Shapes the Arabic text once at start and writes it to the TextMesh.
/// </summary>
public class Fix3dTextCS : MonoBehaviour {

	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<TextMesh>().text = ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
