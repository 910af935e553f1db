/*
 * Once enabled, waits 0.3 seconds and then slides the object's local position toward a fixed end
 * point at 0.4 units per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AnimacijaPilule : MonoBehaviour
{
	bool omoguci;
	Vector3 pocPozicija;	
	Vector3 krajPozicija = new Vector3(-0.0011f, 0.5601f, -0.0373f);

	void OnEnable()
	{
		// Stopping by name before starting keeps only one delay pending.
		StopCoroutine("SacekajPaPokreniPilule");
		StartCoroutine("SacekajPaPokreniPilule");		
	}

	IEnumerator SacekajPaPokreniPilule()
	{
		yield return new WaitForSeconds(.3f);
		omoguci = true;
	}

	void Update()
	{
		if(omoguci)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, krajPozicija, Time.deltaTime * 0.4f);
		}
	}
}
