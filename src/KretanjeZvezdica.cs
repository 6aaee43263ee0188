/*
 * Moves the object toward target at speed units per second and destroys it 0.8 seconds after each
 * enable.
 */
using System.Collections;
using UnityEngine;

public class KretanjeZvezdica : MonoBehaviour
{
	public Vector3 target;

	public float speed;

	private void OnEnable()
	{
		StartCoroutine("UnistiSe");
	}

	private IEnumerator UnistiSe()
	{
		yield return new WaitForSeconds(0.8f);
		Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		float maxDistanceDelta = speed * Time.deltaTime;
		base.transform.position = Vector3.MoveTowards(base.transform.position, target, maxDistanceDelta);
	}
}
