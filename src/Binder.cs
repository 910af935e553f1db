/*
 * Exposes native iOS plugin functions to the game's C# code as static methods. Each private extern
 * is bound by its exact name to a symbol linked into the iOS player binary ("__Internal"). Each
 * public wrapper passes its arguments on unchanged, but only when Application.platform is
 * IPhonePlayer. On every other platform, the Editor included, the void wrappers do nothing and the
 * two bool wrappers return false, so callers can run off-device without checks of their own. The
 * class holds no state: it derives from MonoBehaviour, but every member is static, so no instance
 * is needed to call it.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class Binder : MonoBehaviour {
	//Funkcije poziva za Facebook i Twitter share
	
	#region Share story
	
	[DllImport ("__Internal")]
	private static extern void _ShareSlikeFB(string appSignature);
	
	/// <summary>
	/// Every string parameter in these externs is marshalled by the default P/Invoke rules. Native
	/// code receives a temporary C string that is freed when the call returns, so the native side
	/// has to copy the text if it keeps it.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _ShareSlikeTW(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _ShareSlikeIN(string appSignature);
	
	/// <summary>
	/// The four _ShareSlike externs have the same shape, a single string. The wrappers below pass
	/// the caller's string through untouched, so any format that string must follow is set on the
	/// native side, not here.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _ShareSlikeDefault(string appSignature);
	
	#endregion
	
	#region Galerija
	
	//Video Galerija
	[DllImport ("__Internal")]
	private static extern bool _OsveziGaleriju(string appSignature);
	
	#endregion
	
	#region	Razne Funkcije i Flurry
	
	//RazneFunkcije
	[DllImport ("__Internal")]
	private static extern void _RazneFunkcije(string appSignature);

	/// <summary>
	/// _LogujFirebase, _Flurry and _Toastuj return void, like most externs in this region. Nothing
	/// about success or failure comes back through the call itself.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _LogujFirebase(string appSignature);
	
	/// <summary>
	/// This extern and the interstitial one below name their parameter lokacija instead of
	/// appSignature. P/Invoke binds by position and type, not by parameter name, so the name has no
	/// effect on the call.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _PosaljiLokacijuNativeOglasa(string lokacija);
	
	[DllImport ("__Internal")]
	private static extern void _PosaljiLokacijuNativeInterstitialOglasa(string lokacija);
	
	[DllImport ("__Internal")]
	private static extern void _Flurry(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _Toastuj(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _TrenutniJezikIgre(string appSignature);
	
	
	/// <summary>
	/// No C# code here ties _ProveriVideoReklame and _PustiVideoReklame together or enforces an
	/// order between them. Each wrapper forwards one call on its own.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _ProveriVideoReklame(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _PustiVideoReklame(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _ChartboostReklame(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _Reklame(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _PutanjeDoSlikeZaNativeAd(string appSignature);
	
	#endregion
	
	#region Por i Achivements -- GameCenter
	
	//Leaderboard
	[DllImport ("__Internal")]
	private static extern void _PostScoreCatchTheCandy(string appSignature);
	
	/// <summary>
	/// There is one extern per named leaderboard. Each takes a single string and has no numeric
	/// argument, so this class passes no score value of its own.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _PostScoreClashOfPets(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _PostScoreColorSwitch(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _PostScoreJucySplash(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _PostScoreDrawLines(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _OpenLeaderboard(string appSignature);	
	
	//Achievemnt
	
	[DllImport ("__Internal")]
	private static extern void _PrikaziAchivement(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _OtkljucajAchivement(string appSignature);
	
	/// <summary>
	/// This is the only extern that takes a float. It is passed as a 32-bit float ahead of the
	/// identifier string, and the native function must declare its parameters in that same order.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _PodesiAchivement(float progress, string achId);
	
	#endregion
	
	#region	ICloud
	//ICloud
	[DllImport ("__Internal")]
	private static extern void _SnimiFajl(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _SnimiFajloveSaClauda(string appSignature);
	
	/// <summary>
	/// _StanjeClauda, _CheckIfExternalGameInstalled and _OsveziGaleriju are the externs with a bool
	/// result. With default marshalling, the result is read as a 4-byte integer in which any
	/// non-zero value means true.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern bool _StanjeClauda(string appSignature);
	
	#endregion
	
	#region	IAB
	//InAppPurchases
	//Kovanice
	[DllImport ("__Internal")]
	private static extern void _ProveriCene(string appSignature);
	
	/// <summary>
	/// Each pack has its own entry point rather than one call with a pack index. Adding a pack
	/// therefore needs a new extern, a new wrapper and a native symbol with exactly the matching
	/// name.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _RestorePurchase(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket1Coins(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket2Coins(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket3Coins(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket4Coins(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket5Coins(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiSpecialOfferCoins(string appSignature);
	
	//Dijamanti
	[DllImport ("__Internal")]
	private static extern void _KupiPaket1Diamonds(string appSignature);
	
	/// <summary>
	/// The diamond externs mirror the coin externs one for one, special offer included.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _KupiPaket2Diamonds(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket3Diamonds(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket4Diamonds(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiPaket5Diamonds(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _KupiSpecialOfferDiamonds(string appSignature);
	
	#endregion
	
	#region	External Games
	//External Games
	
	[DllImport ("__Internal")]
	private static extern void _OtvoriEksternu(string appSignature);
	
	/// <summary>
	/// The wrapper returns this value on iOS only. Off iOS, callers always get false, whatever the
	/// device state.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern bool _CheckIfExternalGameInstalled(string appSignature);
	
	#endregion		
	
	#region age
	
	/// <summary>
	/// Both parameters are plain ints. The wrapper PodesiGodineIPol puts godine into the first
	/// slot, named appSignature here, and pol into the second; position alone decides the mapping.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _PodesiGodineIPol(int appSignature, int text);
	
	#endregion
	
	#region Bubble Video
	
	/// <summary>
	/// The six ints are taken in order: pozX, pozY, width, height, sirinaEkrana, visinaekrana. The
	/// wrapper forwards them as given, so any unit or coordinate conversion is up to the caller or
	/// the native code.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _PozicijaBubble(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana);

	/// <summary>
	/// The public wrapper SkloniNativeAd calls this with its own parameter named appSignature; only
	/// the position of the argument matters.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _SkloniNativeAd(string arg);
	
	[DllImport ("__Internal")]
	private static extern void _PodesiBadgeNewStuff(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _PokrenutUnityIntro(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _ShareMyCode(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _AskFriendsForCode(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _ProveriIronsourceVideo(string appSignature);
	
	
	/// <summary>
	/// Interstitial 1 and interstitial 2 each have their own Logo, BigImage, Unisti and Pozicija
	/// entry points. The two sets are parallel and never call each other from C#.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _PutanjaInterstitial1Logo(string appSignature);
	
	[DllImport ("__Internal")]
	private static extern void _PutanjaInterstitial1BigImage(string appSignature);
	
	[DllImport("__Internal")]
	private static extern void _PutanjaInterstitial2Logo(string appSignature);
	
	[DllImport("__Internal")]
	private static extern void _PutanjaInterstitial2BigImage(string appSignature);
	
	[DllImport("__Internal")]
	private static extern void _UnistiNativeInterstitialAd(string appSignature);
	
	[DllImport("__Internal")]
	private static extern void _UnistiNativeInterstitialAd2(string appSignature);
	
	/// <summary>
	/// These have the same six-int layout as _PozicijaBubble, one for each interstitial.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana);
	
	[DllImport("__Internal")]
	private static extern void _PozicijaNativeInterstitial2(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana);
	
	#endregion
	
	#region Native Interstitial Video 1 & 2
	
	public static void PutanjaInterstitial1Logo(string appSignature)
	{
		// Application.platform equals IPhonePlayer only in an iOS player build. In the Editor and
		// on other targets the call is skipped, because the __Internal symbols are not present
		// there and calling them would fail at runtime.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PutanjaInterstitial1Logo(appSignature);
		}
	}
	
	public static void PutanjaInterstitial1BigImage(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PutanjaInterstitial1BigImage(appSignature);
		}
	}
	
	public static void PutanjaInterstitial2Logo(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PutanjaInterstitial2Logo(appSignature);
		}
	}
	
	public static void PutanjaInterstitial2BigImage(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PutanjaInterstitial2BigImage(appSignature);
		}
	}
	
	public static void UnistiNativeInterstitialAd(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_UnistiNativeInterstitialAd(appSignature);
		}
	}
	
	public static void UnistiNativeInterstitialAd2(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_UnistiNativeInterstitialAd2(appSignature);
		}
	}
	
	public static void PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana)
	{
		// All six values are forwarded unchanged and in order. Nothing here checks them, so
		// negative or out-of-range numbers reach native code as they are.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PozicijaNativeInterstitial(pozX, pozY, width, height, sirinaEkrana, visinaekrana);
		}
	}
	
	public static void PozicijaNativeInterstitial2(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PozicijaNativeInterstitial2(pozX, pozY, width, height, sirinaEkrana, visinaekrana);
		}
	}
	
	#endregion
	
	
	#region Metode
	
	public static void ProveriIronsourceVideo(string arg)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ProveriIronsourceVideo(arg);
		}
	}
	
	public static void AskFriendsForCode(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_AskFriendsForCode(appSignature);
		}
	}
	
	public static void ShareMyCode(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShareMyCode(appSignature);
		}
	}
	
	
	public static void PokrenutUnityIntro(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PokrenutUnityIntro(appSignature);
		}
	}
	
	public static void PodesiGodineIPol(int godine, int pol)
	{
		
		// godine and pol go straight through as ints with no range check. Off iOS the call is
		// dropped and no error is raised.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{	
			_PodesiGodineIPol(godine, pol);			
		}
	}
	
	public static void TrenutniJezikIgre(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_TrenutniJezikIgre(appSignature);
		}
	}
	
	public static bool CheckIfExternalGameInstalled(string appSignature)
	{
		// The native answer is returned only on iOS. Everywhere else the else branch returns
		// false, so off-device the game sees the external game as not installed.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return _CheckIfExternalGameInstalled(appSignature);
		}
		else
		{
			return false;
		}
	}
	
	public static void OtvoriEksternu(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Off iOS nothing opens and the caller is not told.
			_OtvoriEksternu(appSignature);
		}
	}
	
	public static void RazneFunkcije(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_RazneFunkcije(appSignature);
		}
	}
	
	public static void LogujFirebase(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Off iOS the log call is silently skipped, so no event is recorded there.
			_LogujFirebase(appSignature);
		}
	}

	public static void PosaljiLokacijuNativeOglasa(string lokacija)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PosaljiLokacijuNativeOglasa(lokacija);
		}
	}
	
	public static void PosaljiLokacijuNativeInterstitialOglasa(string lokacija)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PosaljiLokacijuNativeInterstitialOglasa(lokacija);
		}
	}
	
	public static void Flurry(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_Flurry(appSignature);
		}
	}
	
	public static void Toastuj(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_Toastuj(appSignature);
		}
	}
	
	public static void OsveziGaleriju(string appSignature)
	{
		// The native call returns a bool, but this wrapper is void and does not pass it on, so
		// callers get no result.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_OsveziGaleriju(appSignature);
		}
	}
	
	public static void ProveriCene(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ProveriCene(appSignature);
		}
	}
	
	public static void KupiPaket1Coins(string appSignature)
	{
		// On iOS the purchase request is forwarded with no return value. Off iOS it silently does
		// nothing, so a purchase button pressed in the Editor produces no visible reaction from
		// this class.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket1Coins(appSignature);
		}
	}
	
	public static void KupiPaket2Coins(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket2Coins(appSignature);
		}
	}
	
	public static void KupiPaket3Coins(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket3Coins(appSignature);
		}
	}
	
	public static void KupiPaket4Coins(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket4Coins(appSignature);
		}
	}
	
	public static void KupiPaket5Coins(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket5Coins(appSignature);
		}
	}
	
	public static void KupiSpecialOfferCoins(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Same guard and pass-through as the numbered coin packs.
			_KupiSpecialOfferCoins(appSignature);
		}
	}
	
	//Dijamanti
	public static void KupiPaket1Diamonds(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket1Diamonds(appSignature);
		}
	}
	
	public static void KupiPaket2Diamonds(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket2Diamonds(appSignature);
		}
	}
	
	public static void KupiPaket3Diamonds(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket3Diamonds(appSignature);
		}
	}
	
	public static void KupiPaket4Diamonds(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket4Diamonds(appSignature);
		}
	}
	
	public static void KupiPaket5Diamonds(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiPaket5Diamonds(appSignature);
		}
	}
	
	public static void KupiSpecialOfferDiamonds(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_KupiSpecialOfferDiamonds(appSignature);
		}
	}
	
	public static void RestorePurchase(string appSignature)
	{
		// Only forwards the request. Any restored items, if the native side reports them, do not
		// come back through this call.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_RestorePurchase(appSignature);
		}
	}
	
	public static bool StanjeClauda(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// This ends with a fall-through return rather than an else, unlike
			// CheckIfExternalGameInstalled, but the result is the same: false on any non-iOS
			// platform.
			return _StanjeClauda(appSignature);
		}
		
		return false;
	}
	
	public static void SnimiFajl(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// SnimiFajl and SnimiFajloveSaClauda are independent calls. C# imposes no order
			// between them, or between them and StanjeClauda.
			_SnimiFajl(appSignature);
		}
	}
	
	public static void SnimiFajloveSaClauda(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_SnimiFajloveSaClauda(appSignature);
		}
	}
	
	public static void ShareSlikeFB(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Each share target has its own wrapper, and all of them pass the same single string
			// through unchanged.
			_ShareSlikeFB(appSignature);
		}
	}
	
	public static void ShareSlikeTW(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShareSlikeTW(appSignature);
		}
	}
	
	public static void ShareSlikeIN(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShareSlikeIN(appSignature);
		}
	}
	
	public static void ShareSlikeDefault(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShareSlikeDefault(appSignature);
		}
	}
	
	public static void ProveriVideoReklame(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Off iOS neither the video check nor the playback call happens, and no result comes
			// back either way.
			_ProveriVideoReklame(appSignature);
		}
	}
	
	public static void PustiVideoReklame(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PustiVideoReklame(appSignature);
		}
	}
	
	public static void ChartboostReklame(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ChartboostReklame(appSignature);
		}
	}
	
	public static void Reklame(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_Reklame(appSignature);
		}
	}
	
	public static void PutanjeDoSlikeZaNativeAd(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PutanjeDoSlikeZaNativeAd(appSignature);
		}
	}
	
	/// <summary>
	/// LeaderBoards
	/// </summary>
	/// <param name="appSignature">
	/// A <see cref="System.String"/>
	/// </param>
	public static void PostScoreCatchTheCandy(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Off iOS these wrappers post nothing and report nothing. A score sent from the Editor
			// is simply dropped by this class, not queued.
			_PostScoreCatchTheCandy(appSignature);
		}
	}
	
	public static void PostScoreClashOfPets(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScoreClashOfPets(appSignature);
		}
	}
	
	public static void PostScoreColorSwitch(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScoreColorSwitch(appSignature);
		}
	}
	
	public static void PostScoreJucySplash(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScoreJucySplash(appSignature);
		}
	}
	
	public static void PostScoreDrawLines(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScoreDrawLines(appSignature);
		}
	}
	
	public static void OpenLeaderboard(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_OpenLeaderboard(appSignature);
		}
	}
	
	/// <summary>
	/// Achievement
	/// </summary>
	/// <param name="appSignature">
	/// A <see cref="System.String"/>
	/// </param>
	public static void PrikaziAchivement(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PrikaziAchivement(appSignature);
		}
	}
	
	public static void OtkljucajAchivement(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_OtkljucajAchivement(appSignature);
		}
	}
	
	public static void PodesiAchivement(float progress, string achId)
	{
		// progress and achId are forwarded in that order. The float is not clamped here, so any
		// range the native side requires must be met by the caller.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PodesiAchivement(progress, achId);
		}
	}
	
	public static void PozicijaBubble(int pozX, int pozY, int width, int height, int sirinaEkrana, int visinaekrana)
	{
		// Like the interstitial position wrappers, this forwards all six ints untouched.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PozicijaBubble(pozX, pozY, width, height, sirinaEkrana, visinaekrana);
		}
	}
	
	public static void SkloniNativeAd(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Removal happens only through the native call. This class keeps no record of whether
			// an ad is shown.
			_SkloniNativeAd(appSignature);
		}
	}
	
	public static void PodesiBadgeNewStuff(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Forwards one string and returns nothing, like its neighbours.
			_PodesiBadgeNewStuff(appSignature);
		}
	}
	#endregion
}
