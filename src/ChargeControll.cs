/*
 * Drives a charge bar and star effects. SetProgress scales one transform and moves another;
 * PointsAdded spawns effect copies near insLocation every 0.1 s; and StigaoEfekat spins the star
 * for 0.2 s.
 */
using UnityEngine;
using System.Collections;

public class ChargeControll : MonoBehaviour {
	public Transform scaleObj;
	public Transform movingObj;
	public Transform star;
	public GameObject efect;
	public Transform insLocation;
	private bool rotateStar;
	public float rotateSpeed = 10f;
	
	public void SetProgress (float prog)
	{
		scaleObj.localScale = new Vector3(212 * prog, 1, 1);
		movingObj.localPosition = new Vector3(prog * 1.03f, 0, 0);
		
	}
	
	void OnDisable()
	{
		rotateStar = false;
		StopCoroutine("RotirajZvezdu");
		StopCoroutine("AnimateStar");
	}
	
	public void PointsAdded(int points){
		StartCoroutine("AnimateStar", points);
	}
	
	IEnumerator AnimateStar(int points)
	{
		// A count of up to 100 spawns that many effects, while 101 or more spawns only 20.
		if (points > 100)
		{
			points = 20;
		}
		for (int i=0; i<points; i++)
		{
			Vector3 poz = new Vector3(insLocation.position.x + Random.Range(-1f, 1f), insLocation.position.y + Random.Range(-1f, 1f), insLocation.position.z);
			GameObject pom = Instantiate(efect, poz, Quaternion.identity) as GameObject;
			pom.transform.parent = transform;
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	void Update()
	{
		if (rotateStar)
		{
			star.Rotate(0, 0, rotateSpeed);
		}
	}
	
	public void StigaoEfekat()
	{
		Debug.Log ("StigaoEfekat");
		// Stopping first restarts the 0.2 s window, so repeated arrivals keep the star spinning.
		StopCoroutine("RotirajZvezdu");
		StartCoroutine ("RotirajZvezdu");
	}
	
	IEnumerator RotirajZvezdu()
	{
		rotateStar = true;
		yield return new WaitForSeconds(0.2f);
		rotateStar = false;
	}
}
