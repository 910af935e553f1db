using UnityEngine;

/// <summary>
/// Kept across scenes; the loaders destroy it before they change the scene.
/// </summary>
public class AudioSources : MonoBehaviour
{
    public static AudioSources audioSourcesInstance;

    void Awake()
    {
        if (audioSourcesInstance == null)
        {
            audioSourcesInstance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (audioSourcesInstance != this)
        {
            Destroy(gameObject);
        }
    }
}
