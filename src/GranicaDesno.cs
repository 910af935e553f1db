/*
 * Boundary trigger for two monkeys: the first boundary hit stops the monkey that touched it, and
 * every hit resumes the other monkey.
 */
using UnityEngine;

public class GranicaDesno : MonoBehaviour
{
    public kretanjeMajmunaDole majmunDole;
    public kretanjeMajmunaGore majmunGore;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // kontrolaMajmuni.prviUdario is static and is also set by GranicaLevo, so while it stays
        // true later hits at either boundary skip the stop.
        if (!kontrolaMajmuni.prviUdario)
        {
            kontrolaMajmuni.prviUdario = true;
            if (collider.name.Contains("MajmunGore"))
            {
                majmunGore.Stopiraj();
            }
            else if (collider.name.Contains("MajmunDole"))
            {
                majmunDole.Stopiraj();
            }
        }


        // This test uses exact equality while the stop test uses Contains, so any collider not
        // named exactly MajmunGore resumes majmunGore.
        if (collider.name == "MajmunGore")
        {
            majmunDole.NastaviKretnju();
        }
        else
        {
            majmunGore.NastaviKretnju();
        }
    }
}
