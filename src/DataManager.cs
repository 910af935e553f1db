using UnityEngine;

/// <summary>
/// Kept across scenes; the loaders destroy it before they change the scene.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }
}
