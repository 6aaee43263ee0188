/*
 * Circles the object around its Awake position at freq radians per second, using speed as the
 * radius, and destroys it 1.5 seconds after enable.
 */
using System;
using System.Collections;
using UnityEngine;

public class KretanjeZvezdicaPranjeZuba : MonoBehaviour
{
	public float speed;

	public float freq;

	private float xPos;

	private float yPos;

	private float xPosStart;

	private float yPosStart;

	private void Awake()
	{
		xPosStart = base.transform.position.x;
		yPosStart = base.transform.position.y;
	}

	private void OnEnable()
	{
		StartCoroutine("UnistiSe");
	}

	private IEnumerator UnistiSe()
	{
		yield return new WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		xPos = xPosStart + speed * (float)Math.Cos((double)(Time.time * freq));
		yPos = yPosStart + speed * (float)Math.Sin((double)(Time.time * freq));
		// The radius grows by one unit per second, so the path spirals outward; starting from 0,
		// it reaches 1.5 by destruction.
		speed += Time.deltaTime;
		base.transform.position = new Vector3(xPos, yPos, base.transform.position.z);
	}
}
