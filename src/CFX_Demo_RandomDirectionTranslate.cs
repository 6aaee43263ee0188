/*
 * Moves the object each frame along a direction picked once at start, with optional gravity drift.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public float speed = 30;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity;
	private Vector3 dir;

  // Use this for initialization
  void Start () {
	  dir = new Vector3 (Random.Range (0f, 360f), Random.Range (0f, 360f), Random.Range (0f, 360f)).normalized;
	  // Scale keeps only the components allowed by axis, so the default forward keeps just z;
	  // baseDir is then added on top.
	  dir.Scale (axis);
	  dir += baseDir;
  }
  
  // Update is called once per frame
  void Update () {
	  transform.Translate (dir * speed * Time.deltaTime);
	  if (gravity)
		  transform.Translate (Physics.gravity * Time.deltaTime);
  }
}
