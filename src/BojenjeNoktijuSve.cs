/*
 * Keeps two textures, tekturaZaNokti and tekturaMaskaZaGlitter, in step with what is painted on
 * screen and with PNG files under persistentDataPath. Painting leaves decal objects under
 * holderDecals and holderMaskDecals. SacuvajSlikuLakiranje reads rt and rtMask back into the two
 * textures and then destroys those decals. Awake loads the last saved images, or the stored
 * originals, and OnDisable writes the current ones back. ResetujCeluSliku reloads the originals.
 * glitterUkljucen is a static flag that KontrolaLakiranja sets and reads while spawning its mask
 * decals.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using System.IO;

public class BojenjeNoktijuSve : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by every instance: KontrolaLakiranja sets it from the
    /// selected index in OnEnable and flips it when G is released.
    /// </summary>
    public static bool glitterUkljucen=true;
    public Camera rtCamera;
    public RenderTexture rt;
    public RenderTexture rtMask;
    /// <summary>
    /// Both textures are overwritten at runtime by LoadImage and ReadPixels. They must therefore be
    /// readable, and their PNG encodings are what gets saved to disk.
    /// </summary>
    public Texture2D tekturaZaNokti;
    public Texture2D tekturaMaskaZaGlitter;
    public SkinnedMeshRenderer noktiSkin;
    public Material noktiDokBojiMat;
    public Material noktiNormalanMat;
    public Transform holderDecals;
    public Transform holderMaskDecals;

    void Awake()
    {
        // Switches noktiSkin to the painting material before any image is loaded.
        UpalioLakiranje();

        if (!Directory.Exists(Application.persistentDataPath + "/OriginalSlikeManikir"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/OriginalSlikeManikir");
        }
        // The untouched textures are kept once as the "Original" files that reset goes back to.
        if (!PlayerPrefs.HasKey("SacuvaoOriginale"))
        {
            // The key is set only in SacuvajTrenutneSlike. Until the first OnDisable, every Awake
            // therefore rewrites these files from the textures as they are before
            // UcitajTrenutneSlike changes them.
            File.WriteAllBytes(Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png", tekturaZaNokti.EncodeToPNG());
            File.WriteAllBytes(Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png", tekturaMaskaZaGlitter.EncodeToPNG());
        }
        // Must run after the originals are written, so that on a first launch it can fall back to
        // those files.
        UcitajTrenutneSlike();
    }

    void OnDisable()
    {
        // This is the only place the painted images are written to disk and the originals key is
        // set.
        SacuvajTrenutneSlike();
    }
    /// <summary>
    /// Restores both textures from the Original PNGs. A missing file is only logged, and that
    /// texture is left as it was. The saved current files are not touched, so the reset state
    /// reaches disk only at the next OnDisable.
    /// </summary>
    public void ResetujCeluSliku()
    {
        byte[] ytDataNokti;
        string filePathNokti = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";
        if (File.Exists(filePathNokti))
        {
            ytDataNokti = File.ReadAllBytes(filePathNokti);
            tekturaZaNokti.LoadImage(ytDataNokti);
        }
        else
        {
            Debug.Log("FaliSlika: tekturaZaNoktiOriginal");
        }

        byte[] ytDataMaska;
        string filePathMaska = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";
        if (File.Exists(filePathMaska))
        {
            ytDataMaska = File.ReadAllBytes(filePathMaska);
            tekturaMaskaZaGlitter.LoadImage(ytDataMaska);
        }
        else
        {
            Debug.Log("FaliSlika: tekturaMaskaZaGlitterOriginal");
        }
    }

    void SacuvajTrenutneSlike()
    {
        byte[] ytDataNokti = tekturaZaNokti.EncodeToPNG();
        string filePathNokti = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
        File.WriteAllBytes(filePathNokti, ytDataNokti);

        byte[] ytDataMaska = tekturaMaskaZaGlitter.EncodeToPNG();
        string filePathMaska = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
        File.WriteAllBytes(filePathMaska, ytDataMaska);

        // Only the existence of this key is checked, by HasKey in Awake; the stored value is never
        // read.
        PlayerPrefs.SetString("SacuvaoOriginale", "aaa");
    }

    /// <summary>
    /// For each texture it prefers the last saved image and otherwise uses the original. If neither
    /// file exists for tekturaZaNokti, it returns before looking at the mask, so the mask also
    /// keeps its asset contents.
    /// </summary>
    void UcitajTrenutneSlike()
    {
        byte[] ytDataNokti;
        string filePathNokti1 = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
        string filePathNokti2 = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";
        string filePathNoktiKonacno = string.Empty;
        if (File.Exists(filePathNokti1))
        {
            filePathNoktiKonacno = filePathNokti1;
        }
        else if (File.Exists(filePathNokti2))
        {
            filePathNoktiKonacno = filePathNokti2;
        }
        else
        {
            return;
        }
        ytDataNokti = File.ReadAllBytes(filePathNoktiKonacno);
        tekturaZaNokti.LoadImage(ytDataNokti);

        byte[] ytDataMaska;
        string filePathMaska1 = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
        string filePathMaska2 = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";
        string filePathMaskaKonacno = string.Empty;
        if (File.Exists(filePathMaska1))
        {
            filePathMaskaKonacno = filePathMaska1;
        }
        else if (File.Exists(filePathMaska2))
        {
            filePathMaskaKonacno = filePathMaska2;
        }
        else
        {
            return;
        }
        ytDataMaska = File.ReadAllBytes(filePathMaskaKonacno);
        tekturaMaskaZaGlitter.LoadImage(ytDataMaska);
    }

    public void SacuvajSlikuZaStikereBezMat()
    {
        // Starts the same coroutine as SamoSacuvajSlikuLak, by name.
        StartCoroutine("SacuvajSlikuLakiranje");
    }

    public void UpalioStikere()
    {
        Debug.Log("UpalioStikere");
        noktiSkin.material = noktiDokBojiMat;
    }

    public void UpalioLakiranje()
    {
        Debug.Log("UpalioLakiranje");
        noktiSkin.material = noktiDokBojiMat;
    }

    public void UgasioLakiranjeEkran()
    {
        Debug.Log("UgasioLakiranjeEkran");
        // Unlike the other material switches, this one is null-checked, so a call made while
        // references are being torn down does nothing.
        if(noktiSkin!=null)
        noktiSkin.material = noktiNormalanMat;
    }

    /// <summary>
    /// Children are first gathered into arrays and destroyed afterwards, so the GetChild loops
    /// never walk a hierarchy that is being changed. Destroy itself takes effect at the end of the
    /// frame.
    /// </summary>
    void ClearDecals()
    {
        int numberOfDecals = holderDecals.childCount;
        int numberOfMasksDecals = holderMaskDecals.childCount;

        GameObject[] objeDecals = new GameObject[numberOfDecals];
        GameObject[] objeMaskDecals = new GameObject[numberOfMasksDecals];
        for (int i = 0; i < numberOfDecals; i++)
        {
            objeDecals[i] = holderDecals.GetChild(i).gameObject;
        }
        for (int i = 0; i < numberOfMasksDecals; i++)
        {
            objeMaskDecals[i] = holderMaskDecals.GetChild(i).gameObject;
        }
        for (int i = 0; i < numberOfDecals; i++)
        {
            Destroy(objeDecals[i]);
        }
        for (int i = 0; i < numberOfMasksDecals; i++)
        {
            Destroy(objeMaskDecals[i]);
        }
    }

    public void SamoSacuvajSlikuLak()
    {
        StartCoroutine("SacuvajSlikuLakiranje");
    }

    IEnumerator SacuvajSlikuLakiranje()
    {
        Debug.Log("SacuvajSlikuLakiranje");
        // Waiting until the end of the frame lets that frame's rendering finish before pixels are
        // read from the active render texture.
        yield return new WaitForEndOfFrame();
        RenderTexture.active = rt;

        tekturaZaNokti.filterMode = FilterMode.Point;
        tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
        // ReadPixels copies the 512x512 region at the origin of RenderTexture.active into the
        // texture at (0,0), so both the source and the target must be at least that size.
        // Apply(false) uploads the pixels without rebuilding mipmaps.
        tekturaZaNokti.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaZaNokti.Apply(false);
        RenderTexture.active = null;

        // One more frame passes before the mask target is read.
        yield return new WaitForEndOfFrame();

        RenderTexture.active = rtMask;

        tekturaMaskaZaGlitter.filterMode = FilterMode.Point;
        tekturaMaskaZaGlitter.wrapMode = TextureWrapMode.Clamp;
        tekturaMaskaZaGlitter.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaMaskaZaGlitter.Apply(false);
        RenderTexture.active = null;

        yield return new WaitForEndOfFrame();

        // Once their pixels are in the textures, the decal objects are destroyed, so the next
        // stroke starts with empty holders.
        ClearDecals();

        // SendMessage without options logs an error if nothing on the second child handles
        // SacuvaoSliku.
        transform.GetChild(1).SendMessage("SacuvaoSliku");
    }

}
