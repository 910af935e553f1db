/*
 * Keeps a MeshCollider in step with a skinned mesh's current pose by baking a new Mesh every
 * brzinaPromene seconds. It also calls Resources.UnloadUnusedAssets every 0.5 s.
 */
using UnityEngine;

public class MenjajColl2 : MonoBehaviour {

	public SkinnedMeshRenderer meshRenderer;

	public MeshCollider collider;
	public float brzinaPromene = 0.1f;
	int pom;
	public void UpdateCollider ()
	{
		Mesh m = new Mesh ();
		meshRenderer.BakeMesh (m);
		collider.sharedMesh = null;
		collider.sharedMesh = m;
		// Reschedules itself, so the single call from Start keeps the loop going. Any extra
		// outside call starts a second, parallel chain.
		Invoke ("UpdateCollider", brzinaPromene);
		
	}

	void Start() {
		Invoke ("UpdateCollider", brzinaPromene);
		InvokeRepeating ("OcistiSve", 0.5f, 0.5f);
	}
	void OnDisable(){

	}
	void OcistiSve(){
		Resources.UnloadUnusedAssets ();
	}
}
