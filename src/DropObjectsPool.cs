/*
 * Tints every pooled drop: the first grandchild's ChickenScript takes the colour, and each child's
 * own sprite takes it and is enabled.
 */
using UnityEngine;

public class DropObjectsPool : MonoBehaviour {

	public void SetColorOfChildren (Color color, TypeOfChicken type)
	{
		int whichOne = 0;

		for (int i=0; i<transform.childCount; i++)
		{
			transform.GetChild(i).GetChild(whichOne).GetComponent<ChickenScript>().SetColorOfChicken(color);

			transform.GetChild(i).GetComponent<SpriteRenderer>().color = color;   //enable aura gore
			
			
			transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;  //enable aura gore
		}
	}
}
