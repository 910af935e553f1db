/*
 * Every frame, the object is placed at a fixed point chosen by kojiPrst, with values above 3 using
 * point 3, plus its grandparent's local position times multiplyCoef. For example, kojiPrst 1 with
 * local x 0.1 and coefficient 10 gives x -96.5.
 */
using UnityEngine;

public class ProracunajSvojuPoziciju : MonoBehaviour 
{
	public int kojiPrst;
	public float multiplyCoef = 10;

	// Use this for initialization
	void Start () 
	{}

	public void PodesiPrst(int koji)
	{
		kojiPrst = koji;
	}

	
	// Update is called once per frame
	void Update () 
	{
		Vector3 vecA = this.transform.parent.parent.localPosition;


		Vector3 vecB;
		if(kojiPrst == 0)
		{
			vecB = new Vector3(-102.5f, -2.8f, -9.3f);
		}else if(kojiPrst == 1)
		{
			vecB = new Vector3(-97.5f, -2.8f, -9.3f);
		}else if(kojiPrst == 2)
		{
			vecB = new Vector3(-102.5f, 1.8f, -9.3f);
		}else if(kojiPrst == 3)
		{
			vecB = new Vector3(-97.5f, 1.8f, -9.3f);
		}else
		{
			vecB = new Vector3(-97.5f, 1.8f, -9.3f);
		}
		this.transform.position = vecB + vecA * multiplyCoef;
	}
}
