/*
 * Shows a microphone dialog in the first scene. OkDugme or xDugme starts UcitajScenu. After a
 * short wait it opens the first microphone, waits for a recorded sample, then plays and stops the
 * clip and ends recording. It then plays the button sound, turns on the loader and hides this
 * object. It does not touch Konstante.dialogActive.
 */
using UnityEngine;
using System.Collections;

public class MikrofonEkranPrvaScena : MonoBehaviour {
	
	public Camera hudCamera;
	private string rez = string.Empty;
	private string pom = string.Empty;
	public AudioSource dugme;
	public GameObject loader;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Da bi pustio mikrofon
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			// An empty result means the press missed every collider; rez then stays empty and the
			// release branch below does nothing.
			if(rez!=string.Empty)
				AnimacijaDugmeta(rez,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{				
				string res = RaycastFunct(Input.mousePosition);
				if(rez == res)
				{			
					if(res=="OkDugme" || res=="xDugme")
					{
						// Started by name. The object stays active for at least 0.6 seconds, so
						// another click in that time starts a second run.
						StartCoroutine("UcitajScenu");
					}							
				}	
				AnimacijaDugmeta(rez,1);	
			}
		}
	}
	
	IEnumerator UcitajScenu()
	{
		yield return new WaitForSeconds(.1f);
		// Takes the first device, if there is one; with no microphone devices this part is skipped.
		if(Microphone.devices.Length > 0)
		{
			string selectedDevice = Microphone.devices[0].ToString();
			// Records in a looping 10-second buffer at 44100 Hz into this object's AudioSource
			// clip.
			GetComponent<AudioSource>().clip = Microphone.Start(selectedDevice, true, 10, 44100);
			// Waits one frame at a time until the device reports a sample.
			while (!(Microphone.GetPosition(selectedDevice) > 0)){ yield return null; }
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().Stop();
			Microphone.End(selectedDevice);	
		}
		dugme.Play();
		yield return new WaitForSeconds(.5f);
		PokreniScenu();
		// Comes last because deactivating the object stops any coroutine running on it, including
		// this one.
		this.gameObject.SetActive(false);
	}
	
	private void PokreniScenu()
	{
		Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
		loader.SetActive(true);
	}
	
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom = arg;		
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{ 
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = hudCamera.ScreenPointToRay(tach+4.71f*Vector3.forward);
		if(Physics.Raycast(ray,out hit,30f))
			return hit.transform.name;
		else
			return string.Empty;
	}
	
}
