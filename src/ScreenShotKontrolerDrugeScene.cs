/*
 * Takes one photo at a time: Slikaj ignores new requests until the coroutine ends. The coroutine
 * hides the sakrijNaSlici objects, saves the capture under the next free number, and waits for the
 * file. It then passes the file's path to Komunikacija's OsveziGaleriju, shows the objects again
 * and puts the photo on the share screen.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Takes the photos of the other scenes (on the object TakeScreenShotDrugeScene) and opens and closes
/// their share screen, as ScreenShotKontroler does in the rooms.
/// </summary>
public class ScreenShotKontrolerDrugeScene : MonoBehaviour
{
    public static float odnosShareSlika;

    public GameObject shareEkran;
    public GameObject[] sakrijNaSlici;
    public GameObject slika;
    public Material MaterijalSlike;
    bool mozeSlika = true;

    public void Slikaj()
    {
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine(ScreenShot());
        }
    }

    IEnumerator ScreenShot()
    {
        odnosShareSlika = (float)Screen.width / (float)Screen.height;
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < sakrijNaSlici.Length; i++)
            sakrijNaSlici[i].SetActive(false);

        Directory.CreateDirectory(Application.persistentDataPath + "/MyPregnantEmma");
        // Starts one past the saved counter and skips numbers whose files already exist, so a
        // saved 3 with Photo04 present gives 5.
        int brojka = PlayerPrefs.GetInt("brojka") + 1;
        while (File.Exists(Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + brojka + ".png"))
            brojka++;
        PlayerPrefs.SetInt("brojka", brojka);
        string putanja = Application.persistentDataPath + "/MyPregnantEmma/" + "Photo0" + brojka + ".png";

        Application.CaptureScreenshot("/MyPregnantEmma/" + "Photo0" + brojka + ".png", 1);
        // Waits frame by frame until the capture file is on disk, since it is read back below.
        while (!File.Exists(putanja))
            yield return null;
        yield return new WaitForSeconds(0.3f);

        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", putanja);
        for (int i = 0; i < sakrijNaSlici.Length; i++)
            sakrijNaSlici[i].SetActive(true);

        Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        tex.LoadImage(File.ReadAllBytes(putanja));
        // The width follows the screen ratio, so a 1920 by 1080 screen gives about 10.67 by 6.
        slika.transform.localScale = new Vector3(6f * odnosShareSlika, 6f, 0.1f);
        MaterijalSlike.mainTexture = tex;
        mozeSlika = true;
        shareEkran.SetActive(true);
    }

    public void UgasiShareEkran(string arg)
    {
        shareEkran.SetActive(false);
    }
}
