/*
 * On enable, places the object at a fixed start point with zero scale, then after 0.02 seconds
 * moves its local position toward a fixed end point while growing it to full size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AnimacijaSrceStetoskop : MonoBehaviour
{
	bool omoguci;
	Vector3 pocPozicija = new Vector3(0f,0.5f, -0.116f);
	Vector3 krajPozicija = new Vector3(0f, 0.88f, -0.116f);

	void OnEnable()
	{
		transform.position = pocPozicija;
		transform.localScale = new Vector3(0f,0f,0f);
		StopCoroutine("SacekajPaPokreniPilule");
		StartCoroutine("SacekajPaPokreniPilule");		
	}

	IEnumerator SacekajPaPokreniPilule()
	{
		yield return new WaitForSeconds(.02f);
		omoguci = true;
	}

	void Update()
	{
		if(omoguci)
		{			
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, krajPozicija, Time.deltaTime * 1.5f);
			// Growth runs at 3 per second, so from zero scale each axis reaches one after about a
			// third of a second, and MoveTowards stops exactly at one.
			transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.one, Time.deltaTime * 3f);
		}
	}
}
