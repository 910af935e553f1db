/*
 * Runs a shop screen with coin, diamond and chest sections. On enable it picks the coin or diamond
 * section from the shared Konstante flags, fills the price labels and starts a once-per-second
 * refresh of the video-ad buttons. Update raycasts from HudCamera on press and on release, so a
 * click counts only when both land on the same object and no slider drag is active. The hit
 * object's name then picks the action in KlikNa2DObjekat. Coin packs and chests are paid in
 * diamonds through coinsKontroler, while diamond packs, video ads and analytics go through the
 * scene object named Komunikacija when it exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShopZaCoinsPosebanEkran : MonoBehaviour {
	
		 	public KontrolaProtokaKrozEkraneZaShop kontrolaProtoka;
		 	public KontrolaZvuka kontrolaZvuka;
		 	public CoinsKontroler coinsKontroler;
		 	public SharePonudeDijalogPosebanShop sharePonude;
		 	public ShareFollowPonudePosebanShop followPonude;
		 	public GameObject shareGO,followGO,shareGOdijamanti,followGOdijamanti;
		 	private float vremeKlika = 0;

		 	public Camera HudCamera;

		 	/// <summary>
		 	/// Name of the object under the pointer at press time. It is kept until release so it
		 	/// can be compared with the release hit and used to end the press animation.
		 	/// </summary>
		 	private string rez2dKamera;

	/// <summary>
	/// Name of the button whose press animation was started; the release call of AnimacijaDugmeta
	/// uses this value rather than its own argument.
	/// </summary>
	private string pom=string.Empty;
	public static bool buyFullGameIzShopa=false;


		    public static bool miniGamesIzShopa=false;


		 	public Text[] ceneInapovaTXT,ceneInapovaDiamondsTXT,ceneKovceziTXT;

			public GameObject specialOfferDugme,specialOfferDugme2,specialOfferDugmeD,specialOfferDugmeD2;

		    public GameObject videoAktivanDugme,videoNeaktivanDugme,videoAktivanDugme2,videoNeaktivanDugme2;

			public GameObject chestsDeo,coinsDeo,diamondsDeo;

			public GameObject kovceg1Otvoren,kovceg1Zatvoren,kovceg2Otvoren,kovceg2Zatvoren,kovceg3Otvoren,kovceg3Zatvoren;
			public Text brojKoinaShare,brojKoinaFollow,brojDiamondsShare,brojDiamondsFollow;
			/// <summary>
			/// Scroll canvas of the section currently shown. UpaliShopZaKoine or
			/// UpaliShopZaDijamante sets it and points its worldCamera at HudCamera.
			/// </summary>
			private GameObject canvasScroll;
			public GameObject canvasScrollCoins,canvasScrollDiamonds;

		    public GameObject[] rewards;

		    [Header("AMAZON")]
		    public GameObject[] zaGashenje;
			public Transform dugmePremium;
			/// <summary>
			/// True while a slider drag is in progress. It blocks the press animation and turns the
			/// next release into a non-click.
			/// </summary>
			private bool aktivanSlajder=false;
			private bool facelike = false;
			private bool companylike = false;
			private bool share = false;
			private bool followonvk = false;
			private bool youtube = false;
			private bool followTwitter = false;
			private bool twitshare = false;
			[Header("Quit podesavanja")]
			public GameObject objekatNaQuit;
		 	public enum EventZatvaranjeShopa { StikeriScena,Manikir,Sminkanje,TrudnaSoba}
			/// <summary>
			/// Chooses what ZatvoriShop does; the Sminkanje value matches none of its branches.
			/// </summary>
			public EventZatvaranjeShopa tipZatvaranja;

		    /// <summary>
		    /// Fills all price labels from Konstante. The coin, diamond and chest label arrays need
		    /// at least 6, 6 and 3 entries, or the fixed indexes throw. Coin prices are diamond
		    /// amounts turned into text with ToString, while diamond pack prices are assigned as
		    /// the strings stand.
		    /// </summary>
		    public void PodesiCenu()
		    {
				ceneInapovaTXT[0].text=Konstante.cenaKoinaUDijamantima[0].ToString();

				// Entries from index 1 on are moved to x 40 and left-aligned; entry 0, the special
				// offer label, keeps its layout.
				for (int i = 1; i < ceneInapovaTXT.Length; i++)
				{
					ceneInapovaTXT[i].GetComponent<RectTransform>().anchoredPosition=new Vector2(40,0);
					ceneInapovaTXT[i].alignment=TextAnchor.MiddleLeft;
				}
				ceneInapovaTXT[1].text=Konstante.cenaKoinaUDijamantima[1].ToString();
				ceneInapovaTXT[2].text=Konstante.cenaKoinaUDijamantima[2].ToString();
				ceneInapovaTXT[3].text=Konstante.cenaKoinaUDijamantima[3].ToString();
				ceneInapovaTXT[4].text=Konstante.cenaKoinaUDijamantima[4].ToString();
				ceneInapovaTXT[5].text=Konstante.cenaKoinaUDijamantima[5].ToString();

				ceneInapovaDiamondsTXT[0].text=Konstante.cenaSpecialOfferD;
				ceneInapovaDiamondsTXT[1].text=Konstante.paketD1;
				ceneInapovaDiamondsTXT[2].text=Konstante.paketD2;
				ceneInapovaDiamondsTXT[3].text=Konstante.paketD3;
				ceneInapovaDiamondsTXT[4].text=Konstante.paketD4;
			    ceneInapovaDiamondsTXT[5].text=Konstante.paketD5;

				ceneKovceziTXT[0].text=Konstante.ceneKovcezi[0].ToString();
				ceneKovceziTXT[1].text=Konstante.ceneKovcezi[1].ToString();
				ceneKovceziTXT[2].text=Konstante.ceneKovcezi[2].ToString();
		    }

	void Start()
	{
	}

	private void PodesiShopZaAmazon()
	{
	}

	/// <summary>
	/// Shows each of the three chests as opened or closed depending on whether its PlayerPrefs key
	/// exists; the stored value is never read. A bought chest also hides its entry in rewards, so
	/// rewards needs at least three items. An unbought chest leaves its reward object as it is.
	/// </summary>
	private void PodesiKovcege()
	{
		 if(PlayerPrefs.HasKey("kovceg1kupljen"))
		 {
		 			rewards[0].SetActive(false);
		       kovceg1Otvoren.SetActive(true);
		       kovceg1Zatvoren.SetActive(false);
		 }
		 else
		 {
		 		      kovceg1Otvoren.SetActive(false);
		              kovceg1Zatvoren.SetActive(true);
		 }
		 if(PlayerPrefs.HasKey("kovceg2kupljen"))
		 {
		 			rewards[1].SetActive(false);

		       kovceg2Otvoren.SetActive(true);
		       kovceg2Zatvoren.SetActive(false);
		 }
		 else
		 {
		 		      kovceg2Otvoren.SetActive(false);
		              kovceg2Zatvoren.SetActive(true);
		 }
		 if(PlayerPrefs.HasKey("kovceg3kupljen"))
		 {
		 			rewards[2].SetActive(false);

		       kovceg3Otvoren.SetActive(true);
		       kovceg3Zatvoren.SetActive(false);
		 }
		 else
		 {
		 		      kovceg3Otvoren.SetActive(false);
		              kovceg3Zatvoren.SetActive(true);
		 }
	}

	/// <summary>
	/// Stops the polling started in OnEnable so it does not keep running while the screen is
	/// hidden.
	/// </summary>
	void OnDisable()
		 {
			CancelInvoke("ProveravajVideoReklame");
		 }

	void OnEnable()
	{
			// Only an exclusive flag selects diamonds; both set or both clear fall through to the
			// coin section.
			if(Konstante.coinsShop && !Konstante.diamondsShop)
			{
				UpaliShopZaKoine();
			}
			else if(Konstante.diamondsShop && !Konstante.coinsShop)
			{
				UpaliShopZaDijamante();
			}
			else
			{
				UpaliShopZaKoine();
			}
			
			PodesiCenu();
			// Runs ProveravajVideoReklame at once and then every second until OnDisable cancels
			// it.
			InvokeRepeating("ProveravajVideoReklame",0,1f);
			
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriNet();
			}
	}
	
	/// <summary>
	/// Switches to the coin section. The flags are set before PodesiDugmice because that method
	/// reads them to decide whether coin or diamond reward labels are filled.
	/// </summary>
	private void UpaliShopZaKoine()
	{
		canvasScroll=canvasScrollCoins;
		canvasScroll.GetComponent<Canvas>().worldCamera=HudCamera;
		Konstante.coinsShop=true;
		Konstante.diamondsShop=false;
		PodesiDugmice();
		chestsDeo.SetActive(false);
				coinsDeo.SetActive(true);
				diamondsDeo.SetActive(false);
	}

	/// <summary>
	/// Diamond counterpart of UpaliShopZaKoine, with the same order of steps. It is also where the
	/// player lands whenever a diamond payment fails.
	/// </summary>
	private void UpaliShopZaDijamante()
	{
		canvasScroll=canvasScrollDiamonds;
		canvasScroll.GetComponent<Canvas>().worldCamera=HudCamera;
		Konstante.diamondsShop=true;
		Konstante.coinsShop=false;
		PodesiDugmice();
			chestsDeo.SetActive(false);
				coinsDeo.SetActive(false);
				diamondsDeo.SetActive(true);
	}
	
	/// <summary>
	/// Shows the chest section after refreshing the chest states. Because both flags are cleared, a
	/// later PodesiDugmice fills neither set of reward labels.
	/// </summary>
	private void UpaliShopZaKovcege()
	{
		Konstante.diamondsShop=false;
		Konstante.coinsShop=false;
		 PodesiKovcege();
				chestsDeo.SetActive(true);
				coinsDeo.SetActive(false);
				diamondsDeo.SetActive(false);
	}
	
			public void PodesiDugmicePosleProvere()
			{
				PodesiDugmice();
			}
			
			/// <summary>
			/// Sets the video buttons from the value of Konstante.imaVideoReklame at this tick,
			/// then asks Komunikacija to check again with the placement name "ostalo".
			/// </summary>
			void ProveravajVideoReklame()
			{

			       if(Konstante.imaVideoReklame)
				 {

				 		videoAktivanDugme.SetActive(true);
				 		videoAktivanDugme2.SetActive(true);
						videoNeaktivanDugme.SetActive(false);
						videoNeaktivanDugme2.SetActive(false);

				 }
				 else
				 {

					videoAktivanDugme.SetActive(false);
						videoAktivanDugme2.SetActive(false);
						videoNeaktivanDugme.SetActive(true);
						videoNeaktivanDugme2.SetActive(true);
				 }

				 //ovde ide i prouveravamo

				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
				}
			}
	
	/// <summary>
	/// Refreshes the special-offer, share and follow buttons and the reward amounts. The share and
	/// follow groups are hidden in both sections when their offer count is zero. Reward text is
	/// written only for the section whose flag is set.
	/// </summary>
	public void PodesiDugmice()
	{

		Debug.Log("prikaziSpecial "+Konstante.prikaziSpecial);

		bool ovozaSadaPrikazivatiSpecialOfferCele=false;

		// The local flag is always false, so only Konstante.prikaziSpecial decides. In both
		// branches the coin special-offer buttons stay hidden and only the diamond ones are
		// toggled.
		if(Konstante.prikaziSpecial || ovozaSadaPrikazivatiSpecialOfferCele)
				 {

				 		specialOfferDugme.SetActive(false);
				 		specialOfferDugme2.SetActive(false);

						specialOfferDugmeD.SetActive(true);
						specialOfferDugmeD2.SetActive(true);


				 }
				 else
				 {

				 		specialOfferDugme.SetActive(false);
				 		specialOfferDugme2.SetActive(false);

						specialOfferDugmeD.SetActive(false);
						specialOfferDugmeD2.SetActive(false);


				 }


			sharePonude.ProveriInstaliraneApp();

			if(sharePonude.PrebrojAktivnePonude()==0)
			{
				shareGO.SetActive(false);
				shareGOdijamanti.SetActive(false);
			}
			else
			{
				shareGO.SetActive(true);
				shareGOdijamanti.SetActive(true);
			}
			
						followPonude.ProveriInstaliraneApp();
			if(followPonude.PrebrojAktivnePonude()==0)
			{
				followGO.SetActive(false);
					followGOdijamanti.SetActive(false);
			}
			else
			{
				followGO.SetActive(true);
				followGOdijamanti.SetActive(true);
			}

			if(Konstante.coinsShop)
			{
				brojKoinaShare.text=sharePonude.VratiBrojKoinaZaShare();
				brojKoinaFollow.text=followPonude.VratiBrojKoinaZaFollow();
			}
			else if(Konstante.diamondsShop)
			{
				brojDiamondsShare.text=sharePonude.VratiBrojDijamnataZaShare();
				brojDiamondsFollow.text=followPonude.VratiBrojDijamanataZaFollow();
			}

	}

	/// <summary>
	/// Sets the drag flag at once when a drag starts. When the drag ends, it clears the flag 0.1 s
	/// later, restarting the delay if called again, so the release that ends a drag is not taken as
	/// a click.
	/// </summary>
	public void AktivanSlajder(bool arg)
	{
		 if(arg)
		 aktivanSlajder=arg;
		 else
		 {
			 StopCoroutine("OdblokirajKlik");
			 StartCoroutine("OdblokirajKlik");
		 }
	}

	IEnumerator OdblokirajKlik()
	{
		 yield return new WaitForSeconds(0.1f);
	   aktivanSlajder=false;
	}
		
		 	void Update () {
			 // Escape is ignored while a native interstitial is shown. With the Chartboost flag
			 // set, it only asks Komunikacija to dismiss that ad instead of closing the shop.
			 if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.prikazanNativeInterstitial)
	          {


				if(Konstante.Chartboost)
				{
					if(GameObject.Find("Komunikacija")!=null)
					{
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
				else
				{
					     ZatvoriShop();
				}
	          }
			if(Input.GetMouseButtonDown(0))                            
			 {

				  	// The hit name is stored for the release; the press animation is skipped
				  	// during a drag.
				  	rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
						if(aktivanSlajder==false)
						AnimacijaDugmeta(rez2dKamera,0);
			 }
			 else if(Input.GetMouseButtonUp(0))
			 {
				 string rez2dKameraKraj=RaycastFunct2DCamera(Input.mousePosition);
				 // A release that ends a drag clears the flag and the animation but triggers no
				 // action.
				 if(aktivanSlajder)
				 {
						aktivanSlajder=false;
						AnimacijaDugmeta(rez2dKamera,1);
						return;
				 }
						// Press and release must hit the same name, so sliding off a button
						// cancels it. Two misses both give an empty string and still reach
						// KlikNa2DObjekat, where no branch matches but the click sound plays.
						if(rez2dKamera==rez2dKameraKraj)
						{
							KlikNa2DObjekat(rez2dKameraKraj);
						}

						AnimacijaDugmeta(rez2dKamera,1);
						

				  
			 }
				
		 
			
    }
		
		 	/// <summary>
		 	/// For StikeriScena, Manikir and TrudnaSoba it shows objekatNaQuit and deactivates this
		 	/// object's parent, which hides the shop; with Sminkanje nothing changes.
		 	/// </summary>
		 	public void ZatvoriShop()
		 	{
				Debug.Log("zavisi u kojoj si sceni");
				if(tipZatvaranja==EventZatvaranjeShopa.StikeriScena)
				{
					objekatNaQuit.SetActive(true);
						transform.parent.gameObject.SetActive(false);
				}
				else if(tipZatvaranja==EventZatvaranjeShopa.Manikir)
				{
					objekatNaQuit.SetActive(true);
						transform.parent.gameObject.SetActive(false);

				}
				else if(tipZatvaranja==EventZatvaranjeShopa.TrudnaSoba)
				{
					objekatNaQuit.SetActive(true);
						transform.parent.gameObject.SetActive(false);
				}

		 	}
		 	
		 	/// <summary>
		 	/// Maps the clicked object's name to an action and plays the interface sound first on
		 	/// every call. Pack buttons map to indexes 0 to 5 (Special, Handfull, Pile, Bag, Chest,
		 	/// Safe). In the coin section that index goes to KupiKoine; in the diamond section the
		 	/// matching product id goes to Komunikacija.InAppKupovina. Without a connection, a
		 	/// no-network toast is requested instead.
		 	/// </summary>
		 	void KlikNa2DObjekat(string imeObjekta)
		 	{
				kontrolaZvuka.PustiZvukInterface(0);

				if(imeObjekta=="CloseDuggme")
				{
					ZatvoriShop();
				}

				                       else if(imeObjekta=="DugmeShopItemWatch")
				                       {
										// The ad placement passed depends on which section is
										// active.
										if(Konstante.ImaNet)
										{
											if(Konstante.coinsShop)
											{
												if(GameObject.Find("Komunikacija")!=null)	   
														{
															GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shopCoins");        
														}
											}
											else if(GameObject.Find("Komunikacija")!=null)	   
														{
															GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PustiVideoReklame("shopDiamonds");        
														}
										}
										else
										{
												if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
												}

										}

									

								     }
									 else if(imeObjekta=="DugmeShopItemSpecial")
									 {
											if(Konstante.ImaNet)
											{
											 	if(Konstante.coinsShop)
											 	{
													 KupiKoine(0);
												 }
												 else
												 {
														if(GameObject.Find("Komunikacija")!=null)
														{
																GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("SpecialOfferDijamanti");
														}
												 }
											}
											else
											{
												if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
												}
											}
										//special offer
									 }
									 else if(imeObjekta=="DugmeShopItemHandfull")
									 {
											if(Konstante.ImaNet)
											{
												if(Konstante.coinsShop)
												 {
													 KupiKoine(1);


												 }
												 else
												 {
													 if(GameObject.Find("Komunikacija")!=null)
														{
																GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti1");
														}
												 }	  
											}
											else
											{
												if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
												}
											}

										//handfull
									 }
									 else if(imeObjekta=="DugmeShopItemPile")
									 {
											if(Konstante.ImaNet)
											{
											 if(Konstante.coinsShop)
											 {
												 KupiKoine(2);
											 }
											 else
											 {
												 if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti2");
												}
											 }
											}
											else
											{
												if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
												}
											}

										//pile
									 }
									 else if(imeObjekta=="DugmeShopItemBag")
									 {
											if(Konstante.ImaNet)
											{
												if(Konstante.coinsShop)
											 {
												 KupiKoine(3);
											 }
											 else
											 {
												if(GameObject.Find("Komunikacija")!=null)
													{
															GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti3");
													}
											 }	
											}
											else
											{
												if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
												}
											}
											

									 }
									 else if(imeObjekta=="DugmeShopItemChest")
									 {

											if(Konstante.ImaNet)
											{
												if(Konstante.coinsShop)
												 {
													 KupiKoine(4);
												 }
												 else
												 {
													if(GameObject.Find("Komunikacija")!=null)
													{
															GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti4");
													}
												 }
											}
											else
											{
												if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
												}
											}
										//chest
									 }
									 else if(imeObjekta=="DugmeShopItemSafe")
									 {
											if(Konstante.ImaNet)
											{
												if(Konstante.coinsShop)
												 {
													 KupiKoine(5);
												 }
												 else
												 {
													 if(GameObject.Find("Komunikacija")!=null)
													{
															GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("PaketDijamanti5");
													}
												 }	  
											}
											else
											{
												if(GameObject.Find("Komunikacija")!=null)
												{
														GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("NemaNetToast");
												}
											}

										//safe
									 }
									 else if(imeObjekta=="DugmeShopItemShare")
									 {
										// Share and follow offers open through kontrolaProtoka
										// with no network check here.
										kontrolaProtoka.UpaliSharePonude();
									 }
									 else if(imeObjekta=="DugmeShopItemFollow")
									 {

											kontrolaProtoka.UpaliFollowPonude();

									 }
									 else if(imeObjekta=="CoinsShopDugme" )
									 {
										UpaliShopZaKoine();
									 }
									 else if(imeObjekta=="PremiumShopDugme" )
									 {
									 }
									 else if(imeObjekta=="DiamondsShopDugme" )
									 {
										 UpaliShopZaDijamante();
									 }
									 else if(imeObjekta=="DugmeKovceg1" )
									 {
									 		// Chest prices are in diamonds. On success the
									 		// PlayerPrefs key is written before PodesiKovcege, so
									 		// the chest redraws as opened, and then KovceziSoba is
									 		// told. On failure the diamond section opens.
									 		if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[0]))
									 		{
												PlayerPrefs.SetString("kovceg1kupljen","aaaa");
												PodesiKovcege();
												KupljenKovceg1();
									 		}
									 		else
									 		{
									 			UpaliShopZaDijamante();
									 		}
									 }
									 else if(imeObjekta=="DugmeKovceg2" )
									 {
									 		if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[1]))
									 		{
												PlayerPrefs.SetString("kovceg2kupljen","aaaa");
												PodesiKovcege();
												KupljenKovceg2();
									 		}
									 		else
									 		{
									 			UpaliShopZaDijamante();
									 		}
									 }
									 else if(imeObjekta=="DugmeKovceg3" )
									 {
									 		if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.ceneKovcezi[2]))
									 		{
												PlayerPrefs.SetString("kovceg3kupljen","aaaa");
												PodesiKovcege();
												KupljenKovceg3();
									 		}
									 		else
									 		{
									 			UpaliShopZaDijamante();
									 		}
									 }
									 else if(imeObjekta=="CoinsHolderDugme" )
									 {
									 		UpaliShopZaKoine();
									 }
									 else if(imeObjekta=="DiamondsHolderDugme" )
									 {
									 		UpaliShopZaDijamante();
									 }
		}

		 		/// <summary>
		 		/// Buys coin pack id with diamonds. The price comes from cenaKoinaUDijamantima[id]
		 		/// but the amount from dobitakCoinShop[id+1], so pack 2 costs price entry 2 and
		 		/// gives reward entry 3, and id 5 needs dobitakCoinShop to hold at least 7 entries.
		 		/// The analytics event name is set only for ids 1 to 5, so for id 0 it stays empty
		 		/// when logged.
		 		/// </summary>
		 		private void KupiKoine(int id)
				{
						if(coinsKontroler.ProveriDaLiImaDovoljnoDijamanataIKupi(Konstante.cenaKoinaUDijamantima[id]))
						{
							Debug.Log("kupio koine");
							coinsKontroler.PovecajBrojKoina(Konstante.dobitakCoinShop[id+1]);
							string pomocni=string.Empty;

							if(id==1)
							pomocni="coins_bought_pileofcoins_for_50_diamonds";
							else if(id==2)
							pomocni="coins_bought_bagofcoins_for_125_diamonds";
							else if(id==3)
							pomocni="coins_bought_sackofcoins_for_250_diamonds";
							else if(id==4)
							pomocni="coins_bought_chestofcoins_for_550_diamonds";
							else if(id==5)
							pomocni="coins_bought_potofcoins_for_1250_diamonds";

							if(GameObject.Find("Komunikacija")!=null)
							{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj(pomocni);
							}
						}
						else
						{
							// Too few diamonds sends the player to the diamond section.
							UpaliShopZaDijamante();
						}
				}
			
					/// <summary>
					/// Records the purchase in a static flag on KovceziSoba.
					/// </summary>
					public void KupljenKovceg1()
					{
						KovceziSoba.kupioKovceg1=true;
					}

					public void KupljenKovceg2()
					{
						KovceziSoba.kupioKovceg2=true;
					}

					public void KupljenKovceg3()
					{
						KovceziSoba.kupioKovceg3=true;
					}
					/// <summary>
					/// On resume only, it refreshes the buttons after 0.5 s so share and follow
					/// offers are counted again after returning to the game.
					/// </summary>
					void OnApplicationPause(bool paused) {

						if(!paused)
						{
							StartCoroutine("PodesiDugmicePosleVracanjauIgru");
						}   
					}

					 IEnumerator PodesiDugmicePosleVracanjauIgru()
					 {
						 yield return new WaitForSeconds(0.5f);
                         PodesiDugmice();
					 }

						/// <summary>
						/// When on is 0, it stores arg and sets the Animator bool dugmePritisnuto.
						/// Any other value clears that bool on the stored name and ignores arg.
						/// Objects that are not found, or have no Animator, are skipped.
						/// </summary>
						private void AnimacijaDugmeta(string arg, int on)
					{
							if(on==0)
							{
								pom=arg;
								if(GameObject.Find(pom)!=null)
								{
									if(GameObject.Find(pom).GetComponent<Animator>()!=null)
									GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
								}
							}
							else
							{
								if(GameObject.Find(pom)!=null)
								{
										if(GameObject.Find(pom).GetComponent<Animator>()!=null)
									GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
								}
							}
					}

					/// <summary>
					/// Casts a 3D physics ray from HudCamera through the pointer, up to 30 units,
					/// and returns the hit object's name or an empty string. Actions are keyed on
					/// these names, so renaming a button disconnects its branch in KlikNa2DObjekat.
					/// </summary>
					private string RaycastFunct2DCamera(Vector3 tach)
					{
							RaycastHit hit;
		            Ray ray=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		                if (Physics.Raycast(ray,out hit,30f))
		                  {
							  return hit.transform.name;
						  }
						  return string.Empty;
					}

}
