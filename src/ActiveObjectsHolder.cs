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

		// The count is read once because children leave this parent inside the loop.
		int numberOfChildren = transform.childCount;
		
		// The fallen count drops by every child, including any whose name matches no pool.
		fallControll.DecreaseNumberOfFallen(numberOfChildren);
		int nepoznatih = 0;
		for (int i=0; i<numberOfChildren; i++)
		{
			// Takes the first child not yet seen as unknown: moving a child to its pool shifts the rest down by one.
			Transform transformCopy = transform.GetChild(nepoznatih);
			if (transformCopy.name == "Color1Drop")
			{
				transformCopy.parent = sizeOneObjectsColor1;
				transformCopy.localPosition = Vector3.zero;
				transformCopy.gameObject.SetActive(false);
			}
			else if(transformCopy.name == "Color1DropSize2")
			{
				transformCopy.parent = sizeTwoObjectsColor1;
				transformCopy.localPosition = Vector3.zero;
				transformCopy.gameObject.SetActive(false);
			}
			else if(transformCopy.name == "Color1DropSize3")
			{
				transformCopy.parent = sizeThreeObjectsColor1;
				transformCopy.localPosition = Vector3.zero;
				transformCopy.gameObject.SetActive(false);
			}
			else if(transformCopy.name == "Color2Drop")
			{
				transformCopy.parent = sizeOneObjectsColor2;
				transformCopy.localPosition = Vector3.zero;
				transformCopy.gameObject.SetActive(false);
			}
			else if(transformCopy.name == "Color2DropSize2")
			{
				transformCopy.parent = sizeTwoObjectsColor2;
				transformCopy.localPosition = Vector3.zero;
				transformCopy.gameObject.SetActive(false);
			}
			else if(transformCopy.name == "Color2DropSize3")
			{
				transformCopy.parent = sizeThreeObjectsColor2;
				transformCopy.localPosition = Vector3.zero;
				transformCopy.gameObject.SetActive(false);
			}
			else
			{
				// A child with an unknown name is never moved; it stays in front of the ones still to come.
				Debug.LogError("name not found: " + transformCopy.name);
				nepoznatih++;
			}
		}
	}
}
