/*
 * Frees unreferenced assets every time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveLoadScenaSplashLogo : MonoBehaviour {	
	void OnEnable () {
		Resources.UnloadUnusedAssets();
	}
}
