/*
 * Snaps a horizontal ScrollRect between three pages. A drag updates pozicijaX and a release picks
 * a page from it, or the arrow methods step one page. The content x then eases toward that page
 * while the page dots follow. Horizontal dragging is locked during the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderLakovi : MonoBehaviour 
{
	public ScrollRect rectScroll;
	private float currPosition;
	/// <summary>
	/// Content x for pages 0, 1 and 2; stanje indexes it.
	/// </summary>
	float [] pozicijeStanje = new float[]{-300, -975, -1650}; 
	float tempPosition;

	private int stanje;
	private int stvarnoStanje;

	bool vratiScroll;

	public GameObject [] tackiceStanja;

	private float pozicijaX;

	public bool prstenjeJe;

	public Camera MainCamera;

	private void PodesiTackice(int kojaTacka)
	{
		Debug.Log("PodesiTackice: "+kojaTacka);
		for(int i = 0; i<tackiceStanja.Length; i++)
		{
			if(i == kojaTacka)	
			{
				tackiceStanja[i].SetActive(true);
			}else
			{
				tackiceStanja[i].SetActive(false);
			}
		}
	}

	void OnEnable()
	{
		if(MainMenuManikir.tutorijalManikirAktivan)
		{
			rectScroll.horizontal = false;

		}else
		{
			rectScroll.horizontal = true;
		}
	}

	/// <summary>
	/// Puts the content straight onto the current page, so it reopens there without animating.
	/// </summary>
	void OnDisable()
	{
		this.rectScroll.content.GetComponent<RectTransform>().localPosition = 
			new Vector3(pozicijeStanje[stanje], this.rectScroll.content.GetComponent<RectTransform>().localPosition.y, this.rectScroll.content.GetComponent<RectTransform>().localPosition.z);

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) 
		{

			if(RaycastFunct3DCamera(Input.mousePosition).Contains("DugmeStrelica"))
			{
				return;
			}

			// Seeds pozicijaX with the page's normalized scroll value (0, 0.5, 1), so a release
			// without dragging keeps the page.
			if(stanje == 0)
			{
				pozicijaX = 0;
			}else if(stanje == 1)
			{
				pozicijaX = 0.5f;
			}else
			{
				pozicijaX = 1;
			}

			vratiScroll = false;
		}

		if (Input.GetMouseButtonUp (0)) 
		{
			Debug.Log(RaycastFunct3DCamera(Input.mousePosition));

			if(RaycastFunct3DCamera(Input.mousePosition).Contains("DugmeStrelica"))
			{
				return;
			}


			// Rounding to tenths makes the 0.55 test mean 0.6 or more. From page 1, 0.37 becomes
			// 0.4 and goes to page 0, 0.52 stays on page 1 and 0.56 goes to page 2. One release
			// moves at most one page.
			pozicijaX = Mathf.Round(pozicijaX * 10)/10;

			if(stvarnoStanje == 0)
			{
				if(pozicijaX >= 0.1f)
				{
					stanje = 1;
				}
					
			}else if(stvarnoStanje == 1)
			{
				if(pozicijaX <= 0.4f)
				{
					stanje = 0;
				}else if(pozicijaX >= 0.55f)
				{
					stanje = 2;
				}
			}else if(stvarnoStanje == 2)
			{
				if(pozicijaX <= 0.9f)
				{
					Debug.Log("prelazi iz 2 u 1");
					stanje = 1;
				}
			}

			stvarnoStanje = stanje;

			PodesiTackice(stvarnoStanje);
			





			vratiScroll = true;
		}

		if(vratiScroll)
		{
			currPosition = this.rectScroll.content.GetComponent<RectTransform>().localPosition.x;
			// Within 0.01 of the target, the position snaps exactly and the animation stops;
			// otherwise it eases with Lerp at 10 times deltaTime for page 1 and 7 times for the
			// end pages.
			if(Mathf.Abs(currPosition - pozicijeStanje[stanje]) < 0.01f)
			{
				vratiScroll = false;

				float x = pozicijeStanje[stanje];

				this.rectScroll.content.GetComponent<RectTransform>().localPosition = 
						new Vector3(x, this.rectScroll.content.GetComponent<RectTransform>().localPosition.y, this.rectScroll.content.GetComponent<RectTransform>().localPosition.z);
						
			}else{

				float pom;
				if(stanje == 1)
				{
					pom = Mathf.Lerp (currPosition, pozicijeStanje[stanje], 10 * Time.deltaTime);
				}else
				{
					pom = Mathf.Lerp (currPosition, pozicijeStanje[stanje], 7 * Time.deltaTime);
				}
				
				this.rectScroll.content.GetComponent<RectTransform>().localPosition = 
					new Vector3(pom, this.rectScroll.content.GetComponent<RectTransform>().localPosition.y, this.rectScroll.content.GetComponent<RectTransform>().localPosition.z);
			}
		}
	}

	public void ValueOfScroolChanged(Vector2 vec)
	{
		// Ignored while snapping, so the animated motion doesn't overwrite the drag value.
		if(vratiScroll)
		{
			return;
		}
		pozicijaX = vec.x;
	}


	/// <summary>
	/// The arrows step one page, clamped to 0..2, and start the snap.
	/// </summary>
	public void KlikNaLevo()
	{
		Debug.Log("KlikNaLevo");
		if(stanje > 0)
		{
			stanje --;
			
		}
		
		stvarnoStanje = stanje;
		PodesiTackice(stvarnoStanje);
		vratiScroll = true;
	}

	public void KlikNaDesno()
	{
		Debug.Log("KlikNaDesno");
		if(stanje<2)
		{
			stanje ++;
			
		}
		
		stvarnoStanje = stanje;
		PodesiTackice(stvarnoStanje);
		vratiScroll = true;
	}




	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
