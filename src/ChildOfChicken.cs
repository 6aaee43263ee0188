/*
 * On enable, copies the parent sprite's colour with alpha set to 0.1.
 */
using UnityEngine;

public class ChildOfChicken : MonoBehaviour {

	void OnEnable()
	{
		Color parentColor = transform.parent.GetComponent<SpriteRenderer>().color;
		GetComponent<SpriteRenderer>().color = new Color (parentColor.r, parentColor.g, parentColor.b, 0.1f);
	}
}
