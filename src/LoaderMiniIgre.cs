/*
 * Start runs as a coroutine that clears persistent objects, records 2 in
 * MedjuScenaLoader.sceneForLoadMedjuscena, and then loads build index 1 asynchronously, logging
 * when the load finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoaderMiniIgre : MonoBehaviour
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
            // Random.Range with int bounds excludes the maximum, so rand is 1 or 2. That number
            // picks the Splash sprite for the child named splash 1 and is stored in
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
        // The HUD, audio and data singletons are destroyed only when their instances still exist.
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
        MedjuScenaLoader.sceneForLoadMedjuscena = 2;
        async = SceneManager.LoadSceneAsync(1);
        yield return async;
        Debug.Log("Loading complete MedjuScena");
    }
}
