/*
 * On each enable, shows exactly one of t1 and t2, with even odds (0–49 versus 50–99).
 */
using System;
using UnityEngine;

public class RandomText : MonoBehaviour
{	
	public GameObject t1, t2;
	void OnEnable()
	{
		int flg = UnityEngine.Random.Range(0,100);
		if(flg < 50)
		{
			t1.SetActive(true);
			t2.SetActive(false);
		}
		else
		{
			t1.SetActive(false);
			t2.SetActive(true);
		}
		
	}
}
