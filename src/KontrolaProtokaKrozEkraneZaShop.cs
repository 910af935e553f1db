/*
 * Switches the shop's panels on and off: the share, follow, reward and wheel dialogs and the shop
 * screen. The reward dialog shows a "+amount" text and hides the share and follow dialogs. The
 * wheel and the shop screen replace each other.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontrolaProtokaKrozEkraneZaShop : MonoBehaviour {

	public GameObject sharePonudeDijalog;
	public GameObject followPonudeDijalog;
	public GameObject rewardDijalog;
	public GameObject wheelDijalog;

	public GameObject shopEkran;

	public Text rewardText;
	
	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Hides only the share, follow and reward dialogs. The wheel dialog and the shop screen keep
    /// their state.
    /// </summary>
    public void UgasiSveDijalogeBezPustanjeAnimcije()
    {
        sharePonudeDijalog.SetActive(false);
        followPonudeDijalog.SetActive(false);
        rewardDijalog.SetActive(false);
    }

	public void PodesiRewardDijalog(int vrednost)
	{
		// For example, 50 gives "+50". The amount is shown as given, so a negative value shows as
		// "+-5".
		rewardText.text = "+" + vrednost.ToString();
		UpaliRewardDijalog();
	}

	public void UpaliRewardDijalog()
	{
		rewardDijalog.SetActive(true);
		sharePonudeDijalog.SetActive(false);
		followPonudeDijalog.SetActive(false);
	}
	
	public void UpaliSharePonude()
	{
		sharePonudeDijalog.SetActive(true);
	}
	

	public void UpaliFollowPonude()
	{
		followPonudeDijalog.SetActive(true);
	}
	
	/// <summary>
	/// The wheel and the shop screen are swapped, so only one of the two is active afterwards.
	/// UpaliShop reverses this.
	/// </summary>
	public void UpaliWheelOfFortuneEkran()
	{
		wheelDijalog.SetActive(true);
		shopEkran.SetActive(false);
	}
	
	public void UpaliShop()
	{
		shopEkran.SetActive(true);
		wheelDijalog.SetActive(false);
	}
}
