/*
 * Eases the object along x toward 92.5, 107.5 or 100 according to stanje, which the public methods
 * set; state 0 holds still. The moves toward the middle first snap to the side they start from.
 * OnDisable resets the state and the local position saved in Awake.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour
{
	private int stanje;

	private Vector3 pocetnapoz;
	private float brzina = 3f;

	private void Awake()
	{
		pocetnapoz = base.transform.localPosition;
	}

	private void OnDisable()
	{
		stanje = 0;
		base.transform.localPosition = pocetnapoz;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (stanje == 1)
		{
			// Each frame covers deltaTime × 3 of the remaining gap, about 5% at 60 fps, so the
			// motion slows near the target.
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(92.5f, 0f, 0f), Time.deltaTime * brzina);
		}
		else if (stanje == 2)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(107.5f, 0f, 0f), Time.deltaTime * brzina);
		}
		else if (stanje == 3)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(100f, 0f, 0f), Time.deltaTime * brzina);
		}
		else if (stanje == 4)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(100f, 0f, 0f), Time.deltaTime * brzina);
		}
	}

	public void IdleStanje()
	{
		stanje = 0;
	}

	public void ODSredineNaLevo()
	{
		stanje = 1;
	}

	public void ODSredineNaDesno()
	{
		stanje = 2;
	}

	public void ODLevoNaSredinu()
	{
		base.transform.position = new Vector3(92.5f, 0f, 0f);
		stanje = 3;
	}

	public void ODDesnoNaSredinu()
	{
		base.transform.position = new Vector3(107.5f, 0f, 0f);
		stanje = 4;
	}
}
