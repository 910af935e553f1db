/*
 * Slides this object along local x between its start point and ±7.5, based on a state number that
 * the public methods set. Update eases it toward the target each frame, and disabling the object
 * returns it to its start position and to idle.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour {

	Vector3 pocetnapoz;
	float brzina = 3.0f;

	private int stanje;

	void Awake ()
	{
		pocetnapoz = transform.localPosition;
	}

	void OnDisable ()
	{
		stanje = 0;
		transform.localPosition = pocetnapoz;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (stanje == 1)
		{
			// Lerp with a factor of deltaTime × 3 closes a share of the remaining gap each frame
			// (about 5% at 60 fps), so the motion slows as it nears the target and never quite
			// lands on it.
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3(-7.5f, 0.0f, 0.0f), Time.deltaTime * brzina);
		} else if (stanje == 2)
		{
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3(7.5f, 0.0f, 0.0f), Time.deltaTime * brzina);
		} else if (stanje == 3)
		{
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3(0.0f, 0.0f, 0.0f), Time.deltaTime * brzina);
		} else if (stanje == 4)
		{
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3(0.0f, 0.0f, 0.0f), Time.deltaTime * brzina);
		}
	
	}


	public void IdleStanje ()
	{
		stanje = 0;
	}

	public void ODSredineNaLevo()
	{   
		stanje = 1;
	}

	public void ODSredineNaDesno()
	{
		stanje = 2;
	}

	public void ODLevoNaSredinu()
	{
		transform.localPosition = new Vector3 (-7.5f, 0.0f, 0.0f);
		stanje = 3;
	}

	public void ODDesnoNaSredinu()
	{
		transform.localPosition = new Vector3 (7.5f, 0.0f, 0.0f);
		stanje = 4;
	}
}
