/*
 * Caches the SkinnedMeshRenderer on the same object at Start, while the per-frame LateUpdate body
 * is empty.
 */
using UnityEngine;

public class SrediBlendOko : MonoBehaviour {

    private SkinnedMeshRenderer skinMesh;

	// Use this for initialization
	void Start () {
        skinMesh = GetComponent<SkinnedMeshRenderer>();
	}
	
	void LateUpdate () {

    }


}
