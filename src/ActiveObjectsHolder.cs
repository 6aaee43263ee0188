/*
 * Holds the drops currently in play and moves them as a group. EnableFalling and DisableFalling
 * set the DropScript falling flag on every child, so each child needs a DropScript.
 * ReturnAllToParent first reports the child count to fallControll. It then moves each child whose
 * name matches one of six drop names under the pool transform for its size and colour, resets its
 * position and deactivates it.
 */
using UnityEngine;

public class ActiveObjectsHolder : MonoBehaviour {
	
	public Transform sizeOneObjectsColor1;
	
	public Transform sizeTwoObjectsColor1;
	
	public Transform sizeThreeObjectsColor1;
	
	//colour2
	
	public Transform sizeOneObjectsColor2;
	
	public Transform sizeTwoObjectsColor2;
	
	public Transform sizeThreeObjectsColor2;

	public FallingControll fallControll;
	
	public void EnableFalling()
	{
		for (int i=0; i<transform.childCount; i++)
		{
			transform.GetChild(i).GetComponent<DropScript>().activateFalling = true;
		}
	}
	
	
	public void DisableFalling()
	{
		for (int i=0; i<transform.childCount; i++)
		{
			transform.GetChild(i).GetComponent<DropScript>().activateFalling = false;
		}
	}
	
	public void ReturnAllToParent()
	{
		Debug.LogWarning("number of children: " + transform.childCount);

		// Read once, because moving a child to its pool lowers childCount while the loop runs.
		int numberOfChildren = transform.childCount;
		
		// The full count is passed, including children whose name matches no pool and so stay
		// here.
		fallControll.DecreaseNumberOfFallen(numberOfChildren);
		// Counts the unknown children seen so far, and is also the index of the next child to
		// read. With children [unknown, known, known], the first stays and moves the index to 1.
		// Both known ones are then read from index 1 in turn.
		int nepoznatih = 0;
		for (int i=0; i<numberOfChildren; i++)
		{
			// Takes the first child not yet seen as unknown: moving a child to its pool shifts the rest down by one.
			Transform child = transform.GetChild(nepoznatih);
			if (child.name == "Color1Drop")
			{
				child.parent = sizeOneObjectsColor1;
				child.localPosition = Vector3.zero;
				child.gameObject.SetActive(false);
			}
			else if(child.name == "Color1DropSize2")
			{
				child.parent = sizeTwoObjectsColor1;
				child.localPosition = Vector3.zero;
				child.gameObject.SetActive(false);
			}
			else if(child.name == "Color1DropSize3")
			{
				child.parent = sizeThreeObjectsColor1;
				child.localPosition = Vector3.zero;
				child.gameObject.SetActive(false);
			}
			else if(child.name == "Color2Drop")
			{
				child.parent = sizeOneObjectsColor2;
				child.localPosition = Vector3.zero;
				child.gameObject.SetActive(false);
			}
			else if(child.name == "Color2DropSize2")
			{
				child.parent = sizeTwoObjectsColor2;
				child.localPosition = Vector3.zero;
				child.gameObject.SetActive(false);
			}
			else if(child.name == "Color2DropSize3")
			{
				child.parent = sizeThreeObjectsColor2;
				child.localPosition = Vector3.zero;
				child.gameObject.SetActive(false);
			}
			else
			{
				// A child with an unknown name is never moved; it stays in front of the ones still to come.
				Debug.LogError("name not found: " + child.name);
				nepoznatih++;
			}
		}
	}
}
