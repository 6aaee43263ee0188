/*
 * Draws the BoxCollider as a green wire cube in the editor, offset by the object's position.
 */
using UnityEngine;

public class PodebljajKolajderLiniju : MonoBehaviour 
{
    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;

        BoxCollider bc = GetComponent<BoxCollider>();

        Gizmos.DrawWireCube(bc.center + transform.position, bc.size);

    }

    void Update()
    {

    }
}
