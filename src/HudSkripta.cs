/*
 * Detects taps on 3D collider buttons by raycasting from the mouse position. A press starts the
 * press animation on the object that was hit. A release over the same object, if that object is
 * named PauzaDugme, plays a click and sends Pauziraj to kobeGlavni.
 */
using UnityEngine;

public class HudSkripta : MonoBehaviour {
	private string rez;
	public AudioSource dugme;

	private string pom = string.Empty;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty) {	
				AnimacijaDugmeta(rez, 0);
			}
		}else if (Input.GetMouseButtonUp (0)) {
			if (rez != string.Empty) {
				string rez2 = RaycastFunct (Input.mousePosition);
				Debug.Log (rez2);
					// Press and release must hit the same object, so sliding off a button before
					// letting go cancels the tap.
					if (rez == rez2) {
						if (rez2 == "PauzaDugme") {
							dugme.Play();
							GameObject.Find ("kobeGlavni").SendMessage ("Pauziraj");
						}
					}
			}

			// Every release clears the pressed state of the object stored in pom, whether or not
			// the tap counted.
			AnimacijaDugmeta(rez, 1);
		}
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			// pom keeps the pressed object's name, so the release can un-press it even after the
			// pointer has moved.
			pom = arg;
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}

	private string RaycastFunct(Vector3 tach)
	{
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 30f)) 
		{	
			return hit.transform.name;
		}
		
		return string.Empty;	
	}
}
