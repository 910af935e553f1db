/*
 * Gives each brush in cetke a slot of (i + stanje), wrapped by the number of children of this
 * transform. The arrow methods move the shared offset by one in either direction with wraparound.
 */
using UnityEngine;

public class PodesiCetke : MonoBehaviour
{
    public bool senkaJeHolder;
    public bool rumeniloJeHolder;
    public bool ruzJeHolder;
    /// <summary>
    /// Stays within 0 to childCount - 1.
    /// </summary>
    private int stanje;
    public CetkaSenka[] cetke;

    private void Start()
    {
        PodesiStanja(0);
    }
    public void PomeriSveDesno()
    {
        int novoStanje = stanje + 1;
        if (novoStanje == transform.childCount)
        {
            novoStanje = 0;
        }
        PodesiStanja(novoStanje);
    }
    public void PomeriSveLevo()
    {
        int novoStanje = stanje - 1;
        if (novoStanje == -1)
        {
            novoStanje = transform.childCount - 1;
        }
        PodesiStanja(novoStanje);
    }
    private void PodesiStanja(int novoStanje)
    {
        stanje = novoStanje;
        for (int i = 0; i < cetke.Length; i++)
        {
            // Example: with 18 children, stanje 5 and i 14, the sum 19 wraps to 1. One subtraction
            // is enough only while i + stanje is below twice childCount.
            int cetkaStanje = i + stanje;
            if (cetkaStanje > transform.childCount - 1)
            {
                cetkaStanje = cetkaStanje - transform.childCount;
            }
            cetke[i].PromeniStanje(cetkaStanje);
        }
    }
}
