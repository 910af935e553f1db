using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class SrediTekstureSminkanje : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
}
