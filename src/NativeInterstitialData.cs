/*
 * Holds one native ad's data: a loaded flag, a big-image flag, relative image paths, texts and the
 * AdChoices URL. NativeInterstitialController reads it, and its OnDisable clears the big-image
 * flag after a showing.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "NativeInterstitialData")]
public class NativeInterstitialData : ScriptableObject {

    public bool imaNativeAdInterstitial = false;
    public bool imaVelikuSlikuNativeIntersititial;
    /// <summary>
    /// These paths are appended to Application.persistentDataPath, so they begin with a slash.
    /// </summary>
    public string putanjaDoLogoaInterstitial = "/NativeAdImage/logointerstitial.png";
    public string putanjaDoBigImageInterstitial = "/NativeAdImage/bigImageinterstitial.png";
    public string adtitleFaceInterstitial = string.Empty;
    public string adDescriptionInterstitial = string.Empty;
    public string adCalltoActionFaceInterstitial = "Install now";
    public string adAdChoiceUrlInterstitial = string.Empty;

    /// <summary>
    /// Returns true only when both imaNativeAdInterstitial and imaVelikuSlikuNativeIntersititial
    /// are true.
    /// </summary>
    public bool SpremnaReklamaSaSlikom()
    {
        if ((imaNativeAdInterstitial == true) && (imaVelikuSlikuNativeIntersititial == true))
        {
            return true;
        } else {
            return false;
        }
    }



}
