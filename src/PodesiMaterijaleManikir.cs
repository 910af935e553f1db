/*
 * On start, sets rukaMat's main texture from Resources, using a path built from the two path
 * fields and the saved characterActive1 index (default 0). For example, index 2 gives
 * DressUp/Furs/Adult/adultFur2.
 */
using UnityEngine;

public class PodesiMaterijaleManikir : MonoBehaviour {

    public Material rukaMat;
    private string pathToResourcesFurs = "DressUp/Furs/";
    private string extensionAdultFurs = "Adult/adultFur";

	// Use this for initialization
	void Start () {


        int kojaFura = PlayerPrefs.GetInt("characterActive1", 0);
        this.rukaMat.mainTexture = Resources.Load(pathToResourcesFurs + extensionAdultFurs + kojaFura.ToString()) as Texture2D;

    }
	
	
}
