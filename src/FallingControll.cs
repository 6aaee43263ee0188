/*
 * Holds a public counter; DecreaseNumberOfFallen subtracts and clamps the result at zero.
 */
using UnityEngine;

public class FallingControll : MonoBehaviour
{
	public int numberOfFallen = 0;

	public void DecreaseNumberOfFallen(int number)
	{
		numberOfFallen -= number;
		if (numberOfFallen < 0)
		{
			numberOfFallen = 0;
		}
	}
}
