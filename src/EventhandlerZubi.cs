/*
 * Holds a FolowObject reference and exposes two public methods with empty bodies.
 */
using UnityEngine;

public class EventhandlerZubi : MonoBehaviour {
	public FolowObject folow;
	
	public void Poceo() {
	}
	public void Zavrsio() {
	}
}
