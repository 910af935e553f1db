using UnityEngine;

/// <summary>
/// On the Komunikacija object: says whether the store holds a newer version of the game than this one.
/// </summary>
public class ForcedUpdateHelper : MonoBehaviour
{
    // The newest version in the store, as the phone last reported it; empty when not known.
    public string verzijaUProdavnici = string.Empty;

    public bool CheckUpdateRequired()
    {
        return verzijaUProdavnici != string.Empty && new System.Version(verzijaUProdavnici) > new System.Version(Application.version);
    }
}
