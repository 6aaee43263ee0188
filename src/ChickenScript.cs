/*
 * Switches a chicken between its falling and standing visuals and tints its sprites, with one set
 * at full colour and another at half brightness. Each enable puts it back in the falling state.
 */
using UnityEngine;

public class ChickenScript : MonoBehaviour 
{
	public GameObject fallingPart;

	public GameObject standingPart;
	
	public SpriteRenderer[] coloringParts;

	public SpriteRenderer[] darkColoringParts;

	private bool isFalling = true;
	
	void OnEnable()
	{
		isFalling = true;
		
		SetFallingState(isFalling);
	}
	
	/// <summary>
	/// Exactly one of the two parts is active afterwards.
	/// </summary>
	public void SetFallingState(bool fall)
	{
		if (fall)
		{
			fallingPart.SetActive(true);
			standingPart.SetActive(false);
		}
		else
		{
			fallingPart.SetActive(false);
			standingPart.SetActive(true);
		}
	}
	
	public void SetColorOfChicken(Color color)
	{
		// Dark parts get the colour at half brightness; alpha stays. For example, (1, 0.8, 0.2, 1)
		// becomes (0.5, 0.4, 0.1, 1).
		Color halfBrightness = new Color(0.5f, 0.5f, 0.5f);

		for (int i=0; i<coloringParts.Length; i++)
		{
			coloringParts[i].color = color;
		}
		
		for (int i=0; i<darkColoringParts.Length; i++)
		{
			darkColoringParts[i].color = color*halfBrightness;
		}
	}
}
