/*
 * After vreme seconds, destroys the object if UnistiUgasi is set, or otherwise deactivates it.
 * Each time the object is enabled again, the timer restarts.
 */
using UnityEngine;
using System.Collections;
public class unisti : MonoBehaviour {
	public float vreme;
	public bool UnistiUgasi;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("Unisti");
	}

	void OnEnable()
	{
		if (!UnistiUgasi) {
			StartCoroutine ("Unisti");
		}
	}

	IEnumerator Unisti()
	{
		yield return new WaitForSeconds(vreme);
		if (UnistiUgasi) {
			Destroy (gameObject);
		} else {
			gameObject.SetActive (false);
		}
	}
}
