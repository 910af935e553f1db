/*
 * At start, moves the object horizontally to the left or right screen edge of kamera at the
 * object's depth, keeping its y and z.
 */
using UnityEngine;

public class ZalepiNaMain : MonoBehaviour 
{
	public Camera kamera;
	public bool levo = true;

	// Use this for initialization
	void Start () 
	{
	
		float xPom;
		if(levo)
		{
			xPom = kamera.ScreenToWorldPoint(new Vector3(0, 0, this.transform.position.z - kamera.transform.position.z)).x;
		}else
		{
			xPom = kamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, this.transform.position.z - kamera.transform.position.z)).x;
		}

		this.transform.position = new Vector3(xPom, this.transform.position.y, this.transform.position.z);


	}

}
