/*
 * Runs a single color button that steps through a palette on each click. Setuj_Vrednosti must be
 * called first: it copies the palette and the starting index and tints the icon. A press and a
 * release on "BojaDuggme" advance the index with wrap-around. The index is then pushed to
 * whichever decor interface components sit on InterfejsSkripta, and a sound plays.
 * SimulirajKlikNaProzor drives the same step from code.
 */
using System.Collections.Generic;
using UnityEngine;

public class BojaDugmeMenjanjeBoja : MonoBehaviour
{
    public Camera HudCamera;
    public Transform InterfejsSkripta;
    private string rez2dKamera;

    public SpriteRenderer bojaIkonice;

    private Color[] nizBoja1;
    private int trenutniIndeks;
    private List<int> indeksiBoja = new List<int>();

    private string pom = string.Empty;

    /// <summary>
    /// selectedColorIndex must be a valid index into nizBoja. The array is copied element by
    /// element, so later changes to the caller's array don't affect the cycle.
    /// </summary>
    public void Setuj_Vrednosti(Color[] nizBoja, int selectedColorIndex)
    {
        trenutniIndeks = selectedColorIndex;
        nizBoja1 = new Color[nizBoja.Length];
        for (int i = 0; i < nizBoja.Length; i++)
        {
            nizBoja1[i] = nizBoja[i];
        }

        bojaIkonice.color = nizBoja[selectedColorIndex];
    }

    void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            if (!Input.GetMouseButtonUp(0))
            {
                return;
            }

            string text = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == text)
            {
                KlikNa2DObjekat(text);
            }

            // Press and release animations run only for "BojaDuggme", so other hit objects never
            // get the pressed state.
            if (text == "BojaDuggme")
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
        else
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == "BojaDuggme")
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta != "BojaDuggme")
        {
            return;
        }

        // Wraps back to the start of the palette. With 4 colors, index 3 becomes 4, which is above
        // 3, so it resets to 0.
        trenutniIndeks++;
        if (trenutniIndeks > nizBoja1.Length - 1)
        {
            trenutniIndeks = 0;
        }

        bojaIkonice.color = nizBoja1[trenutniIndeks];
        // The icon is tinted before the scene elements, and both use the same new index.
        ObojiElement();

        if (GameObject.Find("KontrolaZvuka") != null)
        {
            GameObject.Find("KontrolaZvuka").GetComponent<KontrolaZvuka>().PustiZvuk(0);
        }
    }

    public void SimulirajKlikNaProzor()
    {
        KlikNa2DObjekat("BojaDuggme");
    }

    /// <summary>
    /// Calls ColorStuff on every one of the four decor interface types that is present on
    /// InterfejsSkripta, so a room script picks up the index as long as it is attached there.
    /// </summary>
    private void ObojiElement()
    {
        if (InterfejsSkripta.GetComponent<DecorKupatiloInterfejs>() != null)
        {
            InterfejsSkripta.GetComponent<DecorKupatiloInterfejs>().ColorStuff(trenutniIndeks);
        }

        if (InterfejsSkripta.GetComponent<DecorKuhinjaInterfejs>() != null)
        {
            InterfejsSkripta.GetComponent<DecorKuhinjaInterfejs>().ColorStuff(trenutniIndeks);
        }

        if (InterfejsSkripta.GetComponent<DecorDnevnaInterfejs>() != null)
        {
            InterfejsSkripta.GetComponent<DecorDnevnaInterfejs>().ColorStuff(trenutniIndeks);
        }

        if (InterfejsSkripta.GetComponent<DecorSpavacaInterfejs>() != null)
        {
            InterfejsSkripta.GetComponent<DecorSpavacaInterfejs>().ColorStuff(trenutniIndeks);
        }
    }

    private void StampajListuBoja()
    {
        string s = string.Empty;
        for (int i = 0; i < indeksiBoja.Count; i++)
        {
            s = s + " " + indeksiBoja[i];
        }

        Debug.Log("lista boja je : " + s);
    }


    /// <summary>
    /// Same press/release scheme as elsewhere: the release acts on the name remembered in pom, not
    /// on arg.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
        }
    }

    /// <summary>
    /// Returns the name of the object hit within 30 units along the HUD camera ray, or an empty
    /// string on a miss.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 position = tach + Vector3.forward * 4.71f;
        Ray ray = HudCamera.ScreenPointToRay(position);
        RaycastHit raycastHit;
        if (Physics.Raycast(ray, out raycastHit, 30f))
        {
            return raycastHit.transform.name;
        }

        return string.Empty;
    }
}
