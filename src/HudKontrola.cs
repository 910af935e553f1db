using UnityEngine;

/// <summary>
/// Kept across scenes; the loaders destroy it before they change the scene.
/// </summary>
public class HudKontrola : MonoBehaviour
{
    public static HudKontrola hudKontrola;

    void Awake()
    {
        if (hudKontrola == null)
        {
            hudKontrola = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (hudKontrola != this)
        {
            Destroy(gameObject);
        }
    }
}
