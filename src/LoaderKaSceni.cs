/*
 * Start runs as a coroutine that clears persistent objects and then loads build index 1. Before
 * loading, it writes kojaScena to MedjuScenaLoader.sceneForLoadMedjuscena, so the value is set
 * before scene 1 starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoaderKaSceni : MonoBehaviour
{
    public int kojaScena;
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
            // For ints the maximum is exclusive, so rand is 1 or 2. It picks the sprite Splash/1
            // or Splash/2 for the child named splash 1 and shares the choice through
            // numberForSplash.
            int rand = Random.Range(1, 3);
            Debug.Log("Loader Mini Igre rand : " + rand);
            MedjuScenaLoader.numberForSplash = rand;
            transform.Find("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + rand);
        }
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }
        // Destroys the HUD, audio and data singletons, each only if it still exists, before the
        // load begins.
        if(HudKontrola.hudKontrola!=null && HudKontrola.hudKontrola.gameObject != null)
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
        MedjuScenaLoader.sceneForLoadMedjuscena = kojaScena;
        async = SceneManager.LoadSceneAsync(1);
        yield return async;
        Debug.Log("Loading complete MedjuScena");
    }
}
