using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class SrediKapeIKose : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
