using UnityEngine;

/// <summary>
/// On Camera.main in the living room; the room sets the eye the hypnosis aims at.
/// </summary>
public class MoveHipnotised : MonoBehaviour {

	public GameObject eyesLocator;
}
