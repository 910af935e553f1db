using System.IO;
using UnityEngine;

/// <summary>
/// Paints makeup into the face texture: while a brush's flag is on, the colour of the brush that was
/// taken goes into the texture where the pointer meets the face. SacuvajNaKraju keeps the face for
/// the next visit.
/// </summary>
public class TexturePainter : MonoBehaviour
{
    public static bool farbanjeAktivno;
    public static bool tribalAktivno;
    public static bool puderAktivan;

    public Collider lice;
    public Texture2D teksturaLica;
    public int poluprecnik = 8;
    public float jacina = 0.5f;
    Color bojaCetke = Color.white;

    string Putanja()
    {
        return Application.persistentDataPath + "/SminkaLice.png";
    }

    void Start()
    {
        if (File.Exists(Putanja()))
        {
            teksturaLica.LoadImage(File.ReadAllBytes(Putanja()));
        }
    }

    /// <summary>
    /// The brush's own material colour is the colour it paints.
    /// </summary>
    public void UzetaCetka(string imeCetke)
    {
        bojaCetke = GameObject.Find(imeCetke).GetComponentInChildren<Renderer>().material.color;
    }

    void Update()
    {
        if (!farbanjeAktivno && !tribalAktivno && !puderAktivan)
        {
            return;
        }
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider == lice)
        {
            Oboji(hit.textureCoord);
        }
    }

    void Oboji(Vector2 uv)
    {
        int cx = (int)(uv.x * teksturaLica.width);
        int cy = (int)(uv.y * teksturaLica.height);
        for (int y = Mathf.Max(cy - poluprecnik, 0); y <= Mathf.Min(cy + poluprecnik, teksturaLica.height - 1); y++)
        {
            for (int x = Mathf.Max(cx - poluprecnik, 0); x <= Mathf.Min(cx + poluprecnik, teksturaLica.width - 1); x++)
            {
                if ((x - cx) * (x - cx) + (y - cy) * (y - cy) <= poluprecnik * poluprecnik)
                {
                    teksturaLica.SetPixel(x, y, Color.Lerp(teksturaLica.GetPixel(x, y), bojaCetke, jacina));
                }
            }
        }
        teksturaLica.Apply();
    }

    public void SacuvajNaKraju()
    {
        File.WriteAllBytes(Putanja(), teksturaLica.EncodeToPNG());
    }
}
