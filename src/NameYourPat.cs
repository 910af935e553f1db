/*
 * Shows the pet-naming screen at the end of the tutorial. On enable it hides the skip button,
 * loads the saved name and focuses the input field. A click on OkDugme plays a sound and waits
 * briefly. It then saves the entered name, enables the post-tutorial level-up flag, logs the step
 * and shows the loader. Escape shows the loader without saving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class NameYourPat : MonoBehaviour
{
	public Camera HudCamera;
	public InputField inputField;
	private string rez2dKamera;
	private Komunikacija kom;
	public GameObject loader;
	private string imeSlona = "Emma";
	
	void OnEnable()
	{
		IskljuciSkipDugme();
		UpaliTastaturu();
	}

	private void IskljuciSkipDugme()
	{
		if(GameObject.Find("SkipDugme")!=null)
		{
			// GameObject.Find returns only active objects, so once hidden the button is not found
			// on later enables.
			GameObject.Find("SkipDugme").SetActive(false);
		}
	}

	private void UpaliTastaturu()
	{
		// Falls back to "Emma" when no name has been saved under imeAvatara.
		imeSlona = PlayerPrefs.GetString("imeAvatara","Emma");
		Debug.Log(imeSlona);
		if(!string.IsNullOrEmpty(imeSlona))
		{

		}
		else
		{
			inputField.text = imeSlona.ToString();
		}
		
		inputField.ActivateInputField();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
		{
			loader.SetActive (true);
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			// A click needs press and release on the same HUD object; OkDugme is the only name
			// acted on.
			if(rez2dKamera == rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvuk(0);
		// Started by name with the object name as its one argument.
		StartCoroutine("SacekajZbogZvukaDugmeta",imeObjekta);
	}

	IEnumerator SacekajZbogZvukaDugmeta(string imeObjekta)
	{
		// Waits 0.1 s of scaled time after the click sound before acting.
		yield return new WaitForSeconds(0.1f);
		
		Debug.Log (imeObjekta);
		if(imeObjekta == "OkDugme")
		{
			Konstante.omoguciLevelUpPosleTutorijala = true;
			string dobavlenoIme = inputField.text.ToString();
			
			if(string.IsNullOrEmpty(dobavlenoIme))
			{
				// An empty field saves "Emma"; a name made only of spaces is kept as typed.
				dobavlenoIme = "Emma";
			}
			
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFirebase("Tutorial_Step_12_Uneo_je_ime");
			}
			
			PlayerPrefs.SetString("imeAvatara",dobavlenoIme);
			loader.SetActive(true);
		}
	}

	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		
		if (Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
