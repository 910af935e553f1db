/*
 * Bakes the skinned mesh's current pose into a new mesh, assigns it to the collider and enables
 * the collider, brzinaPromene seconds after enabling and again on disable.
 */
using UnityEngine;

public class MenjajColl : MonoBehaviour 
{
	public SkinnedMeshRenderer meshRenderer;
	public MeshCollider collider;
	
	int pom;

	public float brzinaPromene = 0.1f;


	public void UpdateCollider()
	{
		Mesh mesh = new Mesh();
		meshRenderer.BakeMesh(mesh);
		collider.sharedMesh = null;
		collider.sharedMesh = mesh;
		
		Resources.UnloadUnusedAssets();

		collider.enabled = true;
	}

	void OnEnable()
	{
		Invoke("UpdateCollider", brzinaPromene);
	}


	void OnDisable()
	{
		UpdateCollider();
	}

}
