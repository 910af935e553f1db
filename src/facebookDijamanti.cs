/*
 * On each enable, hides dijamanti once the logovaoSeNekadNaFacebook key exists in PlayerPrefs, and
 * shows it otherwise.
 */
using UnityEngine;

public class facebookDijamanti : MonoBehaviour {

    public GameObject dijamanti;
	// Use this for initialization
	void OnEnable () {
        if (PlayerPrefs.HasKey("logovaoSeNekadNaFacebook"))
        {
            dijamanti.SetActive(false);
        }else
        {
            dijamanti.SetActive(true);
        }
	}
}
