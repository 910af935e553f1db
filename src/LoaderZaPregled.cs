/*
 * Start runs as a coroutine that removes persistent singletons, sets
 * MedjuScenaLoader.sceneForLoadMedjuscena to 17, and then loads build index 1 asynchronously,
 * logging once it completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoaderZaPregled : MonoBehaviour
{
    public GameObject Ugasi;
    public GameObject[] Unisti;
    AsyncOperation async;
    private void OnEnable()
    {
        
    }
    // Use this for initialization
    IEnumerator Start()
    {
        if (!MedjuScenaLoader.firstLoader)
        {
            // With int arguments the upper bound is exclusive, so rand is 1 or 2. It selects
            // sprite Splash/1 or Splash/2 for child splash 1 and is saved in numberForSplash.
            int rand = Random.Range(1, 3);
            Debug.Log("Loader Mini Igre rand : " + rand);
            MedjuScenaLoader.numberForSplash = rand;
            transform.Find("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + rand);
        }
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }
        // Each singleton is destroyed only if its instance and GameObject are still present.
        if (HudKontrola.hudKontrola != null && HudKontrola.hudKontrola.gameObject != null)
        {
            Destroy(HudKontrola.hudKontrola.gameObject);
        }
        if (AudioSources.audioSourcesInstance != null && AudioSources.audioSourcesInstance.gameObject != null)
        {
            Destroy(AudioSources.audioSourcesInstance.gameObject);
        }
        if (DataManager.instance != null && DataManager.instance.gameObject != null)
        {
            Destroy(DataManager.instance.gameObject);
        }
        MedjuScenaLoader.sceneForLoadMedjuscena = 17;
        async = SceneManager.LoadSceneAsync(1);
        yield return async;
        Debug.Log("Loading complete MedjuScena");
    }
}
