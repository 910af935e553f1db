/*
 * On each enable, moves this RectTransform horizontally to -400 times the screen aspect ratio and
 * keeps its y.
 */
using UnityEngine;

public class ZalepiKanvas : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
        // For a 1920×1080 screen the ratio is about 1.778, so x becomes about -711.1. The float
        // casts prevent integer division.
        float aspektOdnosZaEkrane = (float)Screen.width / (float)Screen.height;
        Debug.Log("odnosEkrana: " + aspektOdnosZaEkrane);
        GetComponent<RectTransform>().anchoredPosition = new Vector2(-400*(aspektOdnosZaEkrane), GetComponent<RectTransform>().anchoredPosition.y);
	}
}
