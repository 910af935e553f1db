/*
 * Keeps blend shape 1 of this object's SkinnedMeshRenderer at or below 100 by setting it to 99.9
 * whenever it goes above.
 */
using UnityEngine;

public class TestSrediBlend : MonoBehaviour
{

    SkinnedMeshRenderer skinMesh;
    
    // Use this for initialization
    void Start()
    {
		skinMesh = GetComponent<SkinnedMeshRenderer>();
    }

    /// <summary>
    /// LateUpdate runs after the Animator has updated, so it catches values that animation sets;
    /// Update and FixedUpdate repeat the same clamp.
    /// </summary>
    void LateUpdate()
    { 
        
        if(skinMesh.GetBlendShapeWeight(1) > 100)
        {
            skinMesh.SetBlendShapeWeight(1, 99.9f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (skinMesh.GetBlendShapeWeight(1) > 100)
        {
            skinMesh.SetBlendShapeWeight(1, 99.9f);
        }
    }

    void FixedUpdate()
    {
        if (skinMesh.GetBlendShapeWeight(1) > 100)
        {
            skinMesh.SetBlendShapeWeight(1, 99.9f);
        }
    }
}
