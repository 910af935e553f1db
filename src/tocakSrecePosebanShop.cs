/*
 * Runs a wheel-of-fortune screen. On enable it hides the zaGashenje objects, which are shown again
 * on disable, and refills the wheel's fields with random coin or diamond amounts. The wheel's stop
 * angle picks the field whose type and amount are credited through kontrolaNovcica and shown in a
 * reward holder. sviDugmici holds one button set per stage, with only one active at a time: 0
 * after a reset, 1 after stop, 2 when the wheel stops, and 3 or 4 after collecting, depending on
 * video availability.
 */
using UnityEngine;
using UnityEngine.UI;

public class tocakSrecePosebanShop : MonoBehaviour {
	
                     public KontrolaProtokaKrozEkraneZaShop kotrolaProtoka;
                     public CoinsKontroler kontrolaNovcica;
                     public Transform[] polja,holderNagrada;
                     public GameObject nagrade,nagradJackPot;
                     public wheeloffortunePosebanShop tocak;
                     public GameObject[] zaGashenje;
                      private int kojeDeteUpaliti,dobitakKoini,dobitakDijamanti;
                      private bool dobijaKoine,dobijaDijamante,dobijaJackPot;
                      private int dobitnoPolje;
                      private int redniBrojDobitneNagrade,dobitnaKolicinaKoina,dobitnaKolicinaDijamanata;
					  public KontrolaZvuka kontrolaZvuka;
					  /// <summary>
					  /// Set by SakupiNagradu and cleared by ResetujSve; IzadjiIzEkrana leaves only
					  /// while it is true.
					  /// </summary>
					  private bool mozeDaIzadje=false;

					  public GameObject[] sviDugmici;
					  public Transform pivotTocak;
					  /// <summary>
					  /// Number of fields already filled during PodesiPolja, read by
					  /// VratiKojeDeteUpaliti.
					  /// </summary>
					  private int poljePoRedu;

					  
					  public void PustiZvukOkidanje()
					  {
																kontrolaZvuka.PustiZvukInterface(3);
					  }
	
	                 void OnEnable()
		{
			
			 for (int i = 0; i < zaGashenje.Length; i++)
			                  {

				                    if(zaGashenje[i]!=null)
				                      zaGashenje[i].SetActive(false);
			                      
			                  }
			ResetujSve();
		}
		
		 void OnDisable()
		{
			for (int i = 0; i < zaGashenje.Length; i++)
			                  {

				                    if(zaGashenje[i]!=null)
				                      zaGashenje[i].SetActive(true);
			                      
			                  }
		}

		public void IzadjiIzEkrana()
		{
			if(mozeDaIzadje)
			kotrolaProtoka.UpaliShop();
		}

		public void KliknuoStop()
		{
			 PodesiDugmice(1);
		}

		public void ZvukZaPokazivac()
		{
				kontrolaZvuka.PustiZvukInterface(3);
		}

		public void OdgledaoJeVideo()
		{
			
				 ResetujSve();
				
			
		}

		/// <summary>
		/// Returns the screen to its start: exit blocked, sounds stopped, rewards hidden, fields
		/// refilled and button stage 0. The wheel pivot is deactivated during the refill and
		/// activated again at the end.
		/// </summary>
		private void ResetujSve()
		{
			 mozeDaIzadje=false;
			               kontrolaZvuka.ZaustaviSveZvuke();
			                       pivotTocak.gameObject.SetActive(false);
							       nagrade.SetActive(false);
								nagradJackPot.SetActive(false);
								PodesiPolja();
								PodesiDugmice(0);
								pivotTocak.gameObject.SetActive(true);
		}

		      /// <summary>
		      /// Asks Komunikacija to check video ads, then picks button stage 3 when
		      /// Konstante.imaVideoReklame is set and stage 4 otherwise, using the flag's value at
		      /// this moment.
		      /// </summary>
		      private void ProveriVideoReklame()
				{
					 	if(GameObject.Find("Komunikacija")!=null)
						{
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("sss");
						}

						if(Konstante.imaVideoReklame)
							ProverioVideoReklame(true);
						else
							ProverioVideoReklame(false);
				}

			 private void ProverioVideoReklame(bool imaVideo)
				 {

				       if(imaVideo)
				       PodesiDugmice(3);
				 else
				 	PodesiDugmice(4);
														  
				 }

				 /// <summary>
				 /// Activates only the entry whose index equals stanje; a value outside the array
				 /// hides them all.
				 /// </summary>
				 void PodesiDugmice(int stanje)
				 {
							for (int i = 0; i < sviDugmici.Length; i++)
							               {
							               	if(stanje==i)
												{
													sviDugmici[i].SetActive(true);
												}
												else
												{
													sviDugmici[i].SetActive(false);
												
												}
							               }
				 }

				 /// <summary>
				 /// Converts the pivot's z angle to a field index in 45-degree steps. For example,
				 /// 100 degrees gives 2, and 359.9 truncates to 359 and gives 7, so polja needs
				 /// eight entries.
				 /// </summary>
				 private int OdrediNagradu()
				{
					     int rotacijaZTocka=(int)pivotTocak.localEulerAngles.z;

							 int poljeNaKomStanu=rotacijaZTocka/45;
							 Debug.Log("polje na koje je stao je: "+poljeNaKomStanu);
							 return poljeNaKomStanu;
				}
				
		/// <summary>
		/// Credits the winning field's amount at once, before the player collects. Child 1 of each
		/// reward holder must carry a TextMesh for the amount.
		/// </summary>
		public void StaoJeTocak()
		{
							 kontrolaZvuka.PustiZvuk(36);
							 PodesiDugmice(2);

							 UgasiSveNagrade();
			
							 redniBrojDobitneNagrade=OdrediNagradu();

							 PodesavanjePoljaNaTocku.TipPoljaNagrade tipNagrade=polja[redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiTipNagrade();

				             
                             int kolicinaNagrade=polja[redniBrojDobitneNagrade].GetComponent<PodesavanjePoljaNaTocku>().VratiKolicinuNagrade();

			if(tipNagrade==PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini)
			{
					                      holderNagrada[0].GetChild(1).GetComponent<TextMesh>().text=kolicinaNagrade.ToString();
						                  holderNagrada[0].gameObject.SetActive(true);

						                 kontrolaNovcica.PovecajBrojKoina(kolicinaNagrade);
                                    
			}
			else if(tipNagrade==PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti)
			{
					                       holderNagrada[1].GetChild(1).GetComponent<TextMesh>().text=kolicinaNagrade.ToString();
						                  holderNagrada[1].gameObject.SetActive(true);

						                 kontrolaNovcica.PovecajBrojDijamanata(kolicinaNagrade);
				            
			}

			nagrade.SetActive(true);
	}

		public void SakupiNagradu()
		{
		mozeDaIzadje=true;
		kontrolaZvuka.PustiZvuk(44);
		ProveriVideoReklame();

		}
	
	
     public void ResetujPoljaZaPonovnoOkretanje()
			{
                 PodesiPolja();
			}
		
	   /// <summary>
	   /// Fills each field in order. VratiKojeDeteUpaliti runs before poljePoRedu grows, so field i
	   /// sees poljePoRedu equal to i. With eight fields, 0, 1, 3, 4 and 6 get coins and 2, 5 and 7
	   /// get diamonds.
	   /// </summary>
	   private void PodesiPolja()
		{
			Debug.Log("Dobitno Polje je : "+dobitnoPolje);
			 poljePoRedu=0;
			               for (int i = 0; i < polja.Length; i++)
			               {
							   //proverava koje dete je na redu
							   kojeDeteUpaliti=VratiKojeDeteUpaliti();
							   poljePoRedu++;

							   if(kojeDeteUpaliti==0)
							   {
								   int tempKoini=VratiDobitakKoini();

								  	polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(
														  		 PodesavanjePoljaNaTocku.TipPoljaNagrade.Koini,
																  tempKoini); 
							   }
							   
							   else
							   {
							   		int tempSrecice=VratiDobitakDijamanti();

							   		polja[i].GetComponent<PodesavanjePoljaNaTocku>().PodesiStanjePolja(
														  		 PodesavanjePoljaNaTocku.TipPoljaNagrade.Dijamanti,
																  tempSrecice); 
							   }

						   }
			    

	
        }
			
	
		private void UgasiSveNagrade()
		{
			for (int i = 0; i < holderNagrada.Length; i++)
			    {
				    holderNagrada[i].gameObject.SetActive(false);
			    }
		}
		           /// <summary>
		           /// Both branches use Random.Range(100,200), whose integer upper bound is
		           /// exclusive, so coins are always 100 to 199.
		           /// </summary>
		           private int VratiDobitakKoini()
					{
						int swaprandom=Random.Range(0,100);
						if(swaprandom<=80)
						{
							dobitakKoini=Random.Range(100,200);
						}
						else
						{
							dobitakKoini=Random.Range(100,200);
						}

						return dobitakKoini;

					}

					/// <summary>
					/// swaprandom is 0 to 99, so values up to 80 (81 of 100) give 1 to 7 diamonds
					/// and the rest give 3 to 9.
					/// </summary>
					private int VratiDobitakDijamanti()
					{
						int swaprandom=Random.Range(0,100);
						if(swaprandom<=80)
						{
							dobitakDijamanti=Random.Range(1,8);
						}
						else
						{
							dobitakDijamanti=Random.Range(3,10);
						}

						return dobitakDijamanti;

					}
		private int VratiKojeDeteUpaliti()
		{
			if(poljePoRedu==0 || poljePoRedu==1 || poljePoRedu==3 || poljePoRedu==4 || poljePoRedu==6)
			{
				kojeDeteUpaliti=0;//koini

			}
			else
			kojeDeteUpaliti=1; //srecice

			return kojeDeteUpaliti;

		}

	
}
