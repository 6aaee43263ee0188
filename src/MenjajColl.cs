/*
 * Bakes the skinned mesh's current pose into the mesh collider. This happens brzinaPromene seconds
 * after enabling, and again immediately on disable.
 */
using UnityEngine;

public class MenjajColl : MonoBehaviour {

public SkinnedMeshRenderer meshRenderer;
public MeshCollider collider;
int pom;
public float brzinaPromene = 0.1f;

public void UpdateCollider()
	{
	Mesh mesh = new Mesh();
	// A new mesh is created for each bake.
	meshRenderer.BakeMesh(mesh);
 
	// The collider is cleared before the new mesh is assigned.
	collider.sharedMesh = null;
	collider.sharedMesh = mesh;

    // Lets earlier baked meshes be freed once nothing references them.
    Resources.UnloadUnusedAssets();
	collider.enabled = true;
	}

void OnEnable () {
Invoke("UpdateCollider",brzinaPromene);
}

void OnDisable () {
	
UpdateCollider();
}
}
