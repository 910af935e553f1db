using System.Collections;
using UnityEngine;

/// <summary>
/// The microphone for talking to the pet. ProveriSlushanje listens for up to vremeCekanja seconds and
/// tells slusanjeIsmaranje whether a voice was heard; Snimaj then records until the voice has been
/// quiet for tisina seconds and plays the recording back in the pet's higher voice, telling
/// slusanjeIsmaranje how long it plays (Pushtam). izvor holds the recording, then plays it.
/// </summary>
public class MicControlC : MonoBehaviour
{
    public slusanjeIsmaranje slusanje;
    public AudioSource izvor;
    public float prag = 0.05f;
    public float vremeCekanja = 5f;
    public float tisina = 0.5f;
    public int najduzeSnimanje = 10;
    public float visinaGlasa = 1.5f;
    private const int frekvencija = 44100;

    public void ProveriSlushanje()
    {
        StopAllCoroutines();
        izvor.clip = Microphone.Start(null, true, najduzeSnimanje, frekvencija);
        StartCoroutine(CekajGlas());
    }

    IEnumerator CekajGlas()
    {
        float pocetak = Time.time;
        while (Time.time - pocetak < vremeCekanja)
        {
            if (Glasnoca() > prag)
            {
                slusanje.ProverioSlushanje(true);
                yield break;
            }
            yield return null;
        }
        Microphone.End(null);
        slusanje.ProverioSlushanje(false);
    }

    public void Snimaj()
    {
        StartCoroutine(SnimajDokPrica());
    }

    IEnumerator SnimajDokPrica()
    {
        int pocetak = Microphone.GetPosition(null);
        float trajanje = 0, tiho = 0;
        while (tiho < tisina && trajanje < najduzeSnimanje)
        {
            yield return null;
            trajanje += Time.deltaTime;
            tiho = Glasnoca() > prag ? 0 : tiho + Time.deltaTime;
        }
        Microphone.End(null);

        float[] glas = new float[Mathf.Max(1, (int)(trajanje * frekvencija))];
        izvor.clip.GetData(glas, pocetak);
        AudioClip ponavljanje = AudioClip.Create("Ponavljanje", glas.Length, 1, frekvencija, false);
        ponavljanje.SetData(glas, 0);
        izvor.clip = ponavljanje;
        izvor.pitch = visinaGlasa;
        izvor.Play();
        slusanje.Pushtam(ponavljanje.length / visinaGlasa);
    }

    /// <summary>
    /// The loudest of the last 128 samples the microphone recorded.
    /// </summary>
    float Glasnoca()
    {
        float[] uzorci = new float[128];
        izvor.clip.GetData(uzorci, Microphone.GetPosition(null) - uzorci.Length);
        float najvise = 0;
        foreach (float u in uzorci) najvise = Mathf.Max(najvise, Mathf.Abs(u));
        return najvise;
    }
}
