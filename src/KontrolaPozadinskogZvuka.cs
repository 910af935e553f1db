/*
 * Pauses the background music while this object is active and resumes it when the object is
 * disabled, except for KrajEkran.
 */
using UnityEngine;

public class KontrolaPozadinskogZvuka : MonoBehaviour {
	public AudioSource pozadinskaMuz;

	void OnEnable () {
		pozadinskaMuz.Pause ();
	}

	void OnDisable()
	{
		if (gameObject.name != "KrajEkran") {
			pozadinskaMuz.Play ();
		}
	}
}
