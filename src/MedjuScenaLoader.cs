using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The in-between scene (build index 1): the loaders set the target scene here, and this opens it.
/// </summary>
public class MedjuScenaLoader : MonoBehaviour
{
    public static bool firstLoader;
    public static int numberForSplash;
    public static int sceneForLoadMedjuscena;
    AsyncOperation async;

    IEnumerator Start()
    {
        async = SceneManager.LoadSceneAsync(sceneForLoadMedjuscena);
        yield return async;
    }
}
